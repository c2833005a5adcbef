// Stand-in for the Welririx framework: the SQLite database of the DatabaseFile setting, created from
// the SchemaFile script on first use, and the where-clause operatives of a search.
using System;
using System.Collections;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace Welririx.Core.Data
{
	public enum ComparisonOperator { Equal, IsNull, IsNotNull, Like }

	public class IDOperativeByCommonID
	{
		/// <summary>commonID is "Object.Field"; the value is used by Equal and Like only.</summary>
		public IDOperativeByCommonID(string module, string commonID, ComparisonOperator op, object value)
		{
			Field = commonID.Substring(commonID.IndexOf('.') + 1);
			Operator = op;
			Value = value;
		}

		public string Field { get; }
		public ComparisonOperator Operator { get; }
		public object Value { get; }
	}

	public class DBOperativeCollection : ArrayList
	{
		/// <summary>The operatives joined with AND; their values become parameters of the command.</summary>
		public string ToWhereClause(IDbCommand command)
		{
			var terms = new ArrayList();
			foreach (IDOperativeByCommonID op in this)
			{
				string parameter = "@p" + terms.Count;
				if (op.Operator == ComparisonOperator.IsNull || op.Operator == ComparisonOperator.IsNotNull)
				{
					terms.Add(op.Field + (op.Operator == ComparisonOperator.IsNull ? " IS NULL" : " IS NOT NULL"));
					continue;
				}
				terms.Add(op.Field + (op.Operator == ComparisonOperator.Like ? " LIKE " : " = ") + parameter);
				Database.AddParameter(command, parameter, op.Value);
			}
			return terms.Count == 0 ? "" : " WHERE " + string.Join(" AND ", (string[]) terms.ToArray(typeof(string)));
		}
	}

	public static class Database
	{
		/// <summary>Runs the work on a new command; a database error becomes a failed Result.</summary>
		public static Result Execute(Func<IDbCommand, Result> work)
		{
			try
			{
				using (IDbConnection connection = Open())
				using (IDbCommand command = connection.CreateCommand())
					return work(command);
			}
			catch (SqliteException ex)
			{
				return new Result(1, ResultSeverity.Error, ex.Message);
			}
		}

		public static void AddParameter(IDbCommand command, string name, object value)
		{
			command.Parameters.Add(new SqliteParameter(name, value));
		}

		private static readonly object m_CreateLock = new object();

		/// <summary>One request at a time, so that only the first runs the schema script on a new file.</summary>
		private static IDbConnection Open()
		{
			lock (m_CreateLock)
			{
				string path = ServerApplication.MapSetting("DatabaseFile");
				bool create = !File.Exists(path);
				var connection = new SqliteConnection("Data Source=" + path);
				connection.Open();
				if (create)
				{
					using (IDbCommand command = connection.CreateCommand())
					{
						command.CommandText = File.ReadAllText(ServerApplication.MapSetting("SchemaFile"));
						command.ExecuteNonQuery();
					}
				}
				return connection;
			}
		}
	}
}
