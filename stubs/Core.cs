// Stand-in for the Welririx framework: results, the server application (component factory and
// message texts) and the signed-in user.
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;
using System.Web.Hosting;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;

namespace Welririx.Core
{
	public enum ResultSeverity { Warning, Error }

	/// <summary>Outcome of an operation; adding two results keeps every text and fails if either failed.</summary>
	public class Result
	{
		private readonly ArrayList m_Texts = new ArrayList();

		private Result() { IsSuccess = true; }

		public Result(long code, ResultSeverity severity, string text)
		{
			IsSuccess = severity != ResultSeverity.Error;
			m_Texts.Add(text);
		}

		public static Result Success { get { return new Result(); } }

		public bool IsSuccess { get; private set; }

		public IList Texts { get { return m_Texts; } }

		public static Result operator +(Result first, Result second)
		{
			Result sum = new Result();
			sum.IsSuccess = first.IsSuccess && second.IsSuccess;
			sum.m_Texts.AddRange(first.m_Texts);
			sum.m_Texts.AddRange(second.m_Texts);
			return sum;
		}
	}

	public static class ServerApplication
	{
		public static LocalStrings Strings { get; } = new LocalStrings();

		public static IComponent NewComponent(string typeName, object context, User user)
		{
			Type type = FindType(typeName);
			return type == null ? null : (IComponent) Activator.CreateInstance(type);
		}

		internal static Type FindType(string typeName)
		{
			return BuildManager.GetReferencedAssemblies().Cast<Assembly>()
				.Select(assembly => assembly.GetType(typeName)).FirstOrDefault(type => type != null);
		}

		internal static string MapSetting(string name)
		{
			return HostingEnvironment.MapPath(ConfigurationManager.AppSettings[name]);
		}
	}

	/// <summary>The message texts: one "Id=Text" line each in the file of the MessagesFile setting.</summary>
	public class LocalStrings
	{
		public Result LoadLocalString(ref string text, object applet, string id)
		{
			foreach (string line in File.ReadAllLines(ServerApplication.MapSetting("MessagesFile")))
			{
				if (line.StartsWith(id + "="))
					text = line.Substring(id.Length + 1);
			}
			return Result.Success;
		}
	}
}

namespace Welririx.Core.AccessControl
{
	public class Employee
	{
		public Employee(string employeeID) { EmployeeID = employeeID ?? ""; }

		public string EmployeeID { get; set; }

		public override string ToString() { return EmployeeID; }
	}

	/// <summary>Sign-in is not rebuilt: every request is the one user of the EmployeeID setting, with every right.</summary>
	public class User
	{
		public Employee Employee { get; } = new Employee(ConfigurationManager.AppSettings["EmployeeID"]);
	}
}
