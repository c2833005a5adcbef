// Stand-in for the Welririx framework: applets kept in the ASP.NET session under an instance id,
// their views (no pop-up windows: a child's window opens in place), state, control values and the
// commands and message boxes that the next rendered page shows.
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
	public class ViewContext
	{
		public Hashtable ControlValues { get; } = new Hashtable();
		public string InstanceId { get; internal set; }
		/// <summary>Control key to "Object.Field" of each bound control.</summary>
		internal Hashtable Binds { get; } = new Hashtable();
		/// <summary>Keys set by the applet in this request; their values go to the controls before rendering.</summary>
		internal ArrayList Changed { get; } = new ArrayList();
	}

	public abstract class VisualApplet
	{
		private const string m_NEXT_URL = "Welririx.NextUrl";
		private readonly Hashtable m_State = new Hashtable();

		internal VisualApplet Parent { get; private set; }
		internal string CurrentView { get; private set; }
		internal bool Closed { get; private set; }

		public ViewContext VContext { get; } = new ViewContext();
		public ComponentCollection CompList { get; } = new ComponentCollection();
		public User CurrentUser { get; } = new User();
		public Welririx.UI.Web.Controls.Page Page { get { return HttpContext.Current.Handler as Welririx.UI.Web.Controls.Page; } }

		protected virtual string PageUrl { get { return ""; } }
		protected string PagePath { get { return HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/'); } }

		/// <summary>The URL that this request goes on to, when an applet changed its view.</summary>
		internal static string NextUrl { get { return (string) HttpContext.Current.Items[m_NEXT_URL]; } }

		public virtual Result InitView() { return SetViewPage(PageUrl); }
		public virtual Result InitView(object keys) { return InitView(); }
		protected internal virtual Result InitialLoad() { return Result.Success; }
		protected internal virtual Result SetDefaultValues() { return Result.Success; }
		protected internal virtual Result RetrieveStateSettings() { return Result.Success; }
		protected internal virtual void SaveStateSettings(bool final) { }
		protected internal virtual void CleanUpStateSettings() { }

		/// <summary>Page-level security is the host's sign-in service, not rebuilt: the stand-in grants every page.</summary>
		public virtual Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			BusObjColl = new BusObjPageCollection();
			return Result.Success;
		}

		protected void SaveStateValue(string key, object value) { m_State[key] = value; }
		protected object GetStateValue(string key) { return m_State[key]; }
		protected void ClearStateValue(string key) { m_State.Remove(key); }

		protected Result SetViewPage(string url)
		{
			CurrentView = url + (url.Contains("?") ? "&" : "?") + "inst=" + VContext.InstanceId;
			HttpContext.Current.Items[m_NEXT_URL] = CurrentView;
			return Result.Success;
		}

		protected Result OpenWindow(string url, int width, int height) { return SetViewPage(url); }

		protected Result OpenModalWindow(string url, int width, int height, string title) { return SetViewPage(url); }

		/// <summary>Drops this applet and goes back to its parent's current view.</summary>
		public Result CloseView()
		{
			CleanUpStateSettings();
			Closed = true;
			HttpContext.Current.Session.Remove(VContext.InstanceId);
			HttpContext.Current.Items[m_NEXT_URL] = Parent != null ? Parent.CurrentView : PagePath + "/Default.htm";
			return Result.Success;
		}

		protected Result CallChildApplet(string typeName, object context, object keys)
		{
			VisualApplet child = Start(typeName, this);
			Result result = child.SetDefaultValues();
			if (result.IsSuccess)
				result += child.InitView(keys);
			child.SaveStateSettings(false);
			return result;
		}

		protected IComponent NewComponent(string typeName) { return ServerApplication.NewComponent(typeName, null, CurrentUser); }

		protected Result SetControlValue(string key, object value)
		{
			VContext.ControlValues[key] = value;
			VContext.Changed.Add(key);
			return Result.Success;
		}

		protected object GetControlValue(string key) { return VContext.ControlValues[key]; }

		protected object GetControlValueContaining(string part)
		{
			foreach (DictionaryEntry entry in VContext.ControlValues)
			{
				if (entry.Key.ToString().Contains(part))
					return entry.Value;
			}
			return null;
		}

		protected Control FindControl(string id) { return Welririx.UI.Web.Controls.Page.Find(Page, id); }

		/// <summary>False, and the page shows why, when an edit box of this request was invalid.</summary>
		protected bool ValidatePageControls()
		{
			foreach (string error in Welririx.UI.Web.Controls.Page.Errors)
				Command.Show(HttpUtility.HtmlEncode(error));
			return Welririx.UI.Web.Controls.Page.Errors.Count == 0;
		}

		protected Result OpenMessageBox(string text, params CmdShowMessageBox.MessageBoxButton[] buttons)
		{
			Command.Show(new CmdShowMessageBox(text, buttons).Html);
			return Result.Success;
		}

		/// <summary>Creates the applet of that type name, kept in the session under a new instance id.</summary>
		internal static VisualApplet Start(string typeName, VisualApplet parent)
		{
			Type type = ServerApplication.FindType(typeName ?? "");
			if (type == null || !typeof(VisualApplet).IsAssignableFrom(type))
				return null;
			VisualApplet applet = (VisualApplet) Activator.CreateInstance(type);
			applet.Parent = parent;
			applet.VContext.InstanceId = "applet" + Guid.NewGuid().ToString("N");
			HttpContext.Current.Session[applet.VContext.InstanceId] = applet;
			return applet;
		}

		internal static VisualApplet Find(string instanceId)
		{
			return instanceId == null ? null : HttpContext.Current.Session[instanceId] as VisualApplet;
		}
	}

	public class ChildVisualApplet : VisualApplet
	{
	}

	public class InfoViewerApplet : ChildVisualApplet
	{
		/// <summary>Windows open in place, so a viewer needs nothing prepared: it loads its own component.</summary>
		protected Result InitInfoViewer(object key, string componentId) { return Result.Success; }
	}

	public class BusObjPageCollection : ArrayList
	{
	}

	public class BusObjPageItem
	{
		public BusObjPageItem(string page, string busObj, string componentId)
		{
		}
	}

	/// <summary>What a page shows the user; kept in the session until a page is rendered.</summary>
	public abstract class Command
	{
		public abstract string Html { get; }

		internal static ArrayList Pending
		{
			get
			{
				HttpSessionState session = HttpContext.Current.Session;
				if (session["Welririx.Messages"] == null)
					session["Welririx.Messages"] = new ArrayList();
				return (ArrayList) session["Welririx.Messages"];
			}
		}

		internal static void Show(string html) { Pending.Add(html); }
	}

	public class CmdUpdateRecordSuccess : Command
	{
		public override string Html { get { return "The record was updated."; } }
	}

	/// <summary>Applet.axd?name=(applet type): starts that applet and goes to its first view.</summary>
	public class AppletStartHandler : IHttpHandler, IRequiresSessionState
	{
		public bool IsReusable { get { return false; } }

		public void ProcessRequest(HttpContext context)
		{
			VisualApplet applet = VisualApplet.Start(context.Request.QueryString["name"], null);
			if (applet == null)
				throw new HttpException(404, "No such applet.");
			if (applet.SetDefaultValues().IsSuccess)
				applet.InitView();
			applet.SaveStateSettings(false);
			context.Response.Redirect(VisualApplet.NextUrl);
		}
	}
}

namespace Welririx.UI.Web.Events
{
	public class CmdShowMessageBox : Command
	{
		public enum MessageBoxButton { Ok, OK, Cancel, YesNo }

		private readonly string m_Text;

		/// <summary>The text is HTML; there is no pop-up, so the buttons are not shown.</summary>
		public CmdShowMessageBox(string text, MessageBoxButton[] buttons) { m_Text = text; }

		public override string Html { get { return m_Text; } }
	}
}
