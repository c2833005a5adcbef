// Stand-in for the Welririx framework: components kept in a table of their own name, and the
// collection an applet holds them in.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
	public interface IComponent
	{
		Result LoadByKey();
	}

	/// <summary>
	/// Loads, inserts and updates itself by reflection: table = class name, key = "(class)Key",
	/// every other public string, DateTime and Employee property a column.
	/// </summary>
	public abstract class Component : IComponent
	{
		protected Component()
		{
			foreach (PropertyInfo field in Fields)
				field.SetValue(this, ValueText.FromDb(DBNull.Value, field.PropertyType));
		}

		private string Table { get { return GetType().Name; } }

		private PropertyInfo Key { get { return GetType().GetProperty(Table + "Key"); } }

		private PropertyInfo[] Fields
		{
			get
			{
				return GetType().GetProperties().Where(p => p.CanWrite && p.Name != Key.Name
					&& (p.PropertyType == typeof(string) || p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(Employee))).ToArray();
			}
		}

		public Result LoadByKey()
		{
			return Database.Execute(command =>
			{
				command.CommandText = "SELECT * FROM " + Table + " WHERE " + Key.Name + " = @key";
				Database.AddParameter(command, "@key", Key.GetValue(this));
				using (var reader = command.ExecuteReader())
				{
					if (!reader.Read())
						return new Result(1, ResultSeverity.Error, Table + " " + Key.GetValue(this) + " was not found.");
					foreach (PropertyInfo field in Fields)
						field.SetValue(this, ValueText.FromDb(reader[field.Name], field.PropertyType));
				}
				return Result.Success;
			});
		}

		protected Result Insert()
		{
			return Database.Execute(command =>
			{
				command.CommandText = "INSERT INTO " + Table + " (" + string.Join(", ", Fields.Select(f => f.Name))
					+ ") VALUES (" + string.Join(", ", Fields.Select(f => "@" + f.Name)) + "); SELECT last_insert_rowid();";
				AddFields(command);
				Key.SetValue(this, Convert.ToInt32(command.ExecuteScalar()));
				return Result.Success;
			});
		}

		protected Result Update()
		{
			return Database.Execute(command =>
			{
				command.CommandText = "UPDATE " + Table + " SET " + string.Join(", ", Fields.Select(f => f.Name + " = @" + f.Name))
					+ " WHERE " + Key.Name + " = @key";
				AddFields(command);
				Database.AddParameter(command, "@key", Key.GetValue(this));
				return command.ExecuteNonQuery() == 1 ? Result.Success
					: new Result(1, ResultSeverity.Error, Table + " " + Key.GetValue(this) + " was not found.");
			});
		}

		private void AddFields(System.Data.IDbCommand command)
		{
			foreach (PropertyInfo field in Fields)
				Database.AddParameter(command, "@" + field.Name, ValueText.ToDb(field.GetValue(this)));
		}
	}

	public class ComponentCollection
	{
		private readonly Hashtable m_Items = new Hashtable();

		/// <summary>A component added under an ID already present replaces the one there.</summary>
		public void Add(IComponent component, string id) { m_Items[id] = component; }

		public IComponent GetByID(string id) { return (IComponent) m_Items[id]; }

		public Result Clear()
		{
			m_Items.Clear();
			return Result.Success;
		}
	}

	/// <summary>Conversions of property values to page text (current culture) and to database values.</summary>
	public static class ValueText
	{
		public static string Format(object value)
		{
			return value is DateTime && (DateTime) value == DateTime.MinValue ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>Throws FormatException when the text does not convert to the type.</summary>
		public static object Parse(string text, Type type)
		{
			if (type == typeof(Employee))
				return new Employee(text.Trim());
			if (type == typeof(DateTime))
				return text.Trim() == "" ? DateTime.MinValue : DateTime.Parse(text, CultureInfo.CurrentCulture);
			return Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
		}

		public static object ToDb(object value)
		{
			if (value is DateTime && (DateTime) value == DateTime.MinValue)
				return DBNull.Value;
			return value == null ? "" : value is Employee ? value.ToString() : value;
		}

		public static object FromDb(object value, Type type)
		{
			if (type == typeof(DateTime))
				return value is DBNull ? DateTime.MinValue : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
			string text = value is DBNull ? "" : value.ToString();
			return type == typeof(Employee) ? (object) new Employee(text) : text;
		}
	}
}
