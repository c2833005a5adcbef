// Stand-in for the Welririx framework: the page that runs an applet's request, and the web
// controls of the views, derived from ASP.NET's own so that ASP.NET renders them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// Finds the applet by the "inst" query value. Before the code-behind's Page_Load: a first load fills
	/// the bound controls from the components, the others from the values kept, and runs InitialLoad;
	/// a postback reads the controls into VContext.ControlValues and the bound properties, then runs the
	/// clicked control's Command.
	/// </summary>
	public class Page : System.Web.UI.Page
	{
		private VisualApplet m_Applet;

		public string HeaderTitle { get { return Title; } set { Title = value; } }

		public Result AddCommand(Command command)
		{
			Command.Show(command.Html);
			return Result.Success;
		}

		/// <summary>The edit box errors of this request.</summary>
		internal static ArrayList Errors
		{
			get
			{
				if (HttpContext.Current.Items["Welririx.Errors"] == null)
					HttpContext.Current.Items["Welririx.Errors"] = new ArrayList();
				return (ArrayList) HttpContext.Current.Items["Welririx.Errors"];
			}
		}

		internal static Control Find(Control root, string id)
		{
			return All(root).FirstOrDefault(control => control.ID == id);
		}

		private static IEnumerable<Control> All(Control root)
		{
			foreach (Control child in root.Controls)
			{
				yield return child;
				foreach (Control inner in All(child))
					yield return inner;
			}
		}

		private static string Key(Control control)
		{
			return (control is CheckBox ? "SearchCheck_" : "") + control.ClientID;
		}

		protected override void OnLoad(EventArgs e)
		{
			m_Applet = VisualApplet.Find(Request.QueryString["inst"]);
			if (m_Applet != null)
				LoadApplet();
			base.OnLoad(e);
		}

		private void LoadApplet()
		{
			ViewContext context = m_Applet.VContext;
			context.Changed.Clear();
			Result result = m_Applet.RetrieveStateSettings();
			foreach (Control control in All(this).ToArray())
			{
				string key = Key(control);
				if (control is EditBox)
					ReadEditBox((EditBox) control, key);
				else if (control is CheckBox && !IsPostBack && context.ControlValues[key] is bool)
					((CheckBox) control).Checked = (bool) context.ControlValues[key];
				else if (control is CheckBox)
					context.ControlValues[key] = ((CheckBox) control).Checked;
				else if (control is Grid)
					context.ControlValues[key] = ((Grid) control).ReadState(context.ControlValues[key] as GridState);
			}
			if (!IsPostBack)
			{
				result += m_Applet.InitialLoad();
			}
			else
			{
				string command = All(this).Select(CommandOf).FirstOrDefault(name => name != null);
				if (command != null)
					result += m_Applet.GetType().GetMethod(command, Type.EmptyTypes).Invoke(m_Applet, null) as Result ?? Result.Success;
			}
			if (!result.IsSuccess)
			{
				foreach (string text in result.Texts)
					Command.Show(HttpUtility.HtmlEncode(text));
			}
		}

		private string CommandOf(Control control)
		{
			if (control is Button && Request.Form[control.UniqueID] != null)
				return ((Button) control).Command;
			if (control is CheckBox && Request.Form["__EVENTTARGET"] == control.UniqueID)
				return ((CheckBox) control).Command;
			return null;
		}

		/// <summary>A bound box goes to the property of the CompList item named by its Bind, when there is one.</summary>
		private void ReadEditBox(EditBox box, string key)
		{
			ViewContext context = m_Applet.VContext;
			IComponent component = box.Bind == null ? null : m_Applet.CompList.GetByID(box.Bind.Split('.')[0]);
			PropertyInfo property = component == null ? null : component.GetType().GetProperty(box.Bind.Split('.')[1]);
			if (box.Bind != null)
				context.Binds[key] = box.Bind;
			if (!IsPostBack)
			{
				if (property != null)
					box.Text = ValueText.Format(property.GetValue(component));
				else if (context.ControlValues[key] is string)
					box.Text = (string) context.ControlValues[key];
			}
			else if (!box.ReadOnly)
			{
				if (box.Required && box.Text.Trim() == "")
					Errors.Add(box.Caption + " is required.");
				else if (property != null)
				{
					try
					{
						property.SetValue(component, ValueText.Parse(box.Text, property.PropertyType));
					}
					catch (FormatException)
					{
						Errors.Add(box.Caption + " is not valid: \"" + box.Text + "\".");
					}
				}
			}
			context.ControlValues[key] = box.Text;
		}

		/// <summary>Applies the values the applet set, saves its state, then goes on to a changed view or shows the messages.</summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (m_Applet == null)
				return;
			ViewContext context = m_Applet.VContext;
			foreach (Control control in All(this))
			{
				object value = context.ControlValues[Key(control)];
				if (control is Grid)
					((Grid) control).State = value as GridState;
				else if (context.Changed.Contains(Key(control)) && control is CheckBox)
					((CheckBox) control).Checked = (bool) value;
				else if (context.Changed.Contains(Key(control)) && control is ITextControl)
					((ITextControl) control).Text = Convert.ToString(value);
			}
			if (!m_Applet.Closed)
				m_Applet.SaveStateSettings(false);
			if (VisualApplet.NextUrl != null)
			{
				Response.Redirect(VisualApplet.NextUrl);
				return;
			}
			if (Command.Pending.Count > 0)
				Form.Controls.AddAt(0, new LiteralControl("<div class=\"messages\"><p>" + string.Join("</p><p>", Command.Pending.Cast<string>()) + "</p></div>"));
			Command.Pending.Clear();
		}
	}

	public class InfoViewerPage : Page
	{
	}

	public class NavigationBar : System.Web.UI.WebControls.Label
	{
	}

	public class Label : System.Web.UI.WebControls.Label
	{
	}

	public class GroupBox : Panel
	{
	}

	/// <summary>Renders Inner as markup.</summary>
	public class SubProcessBox : WebControl
	{
		public string Inner { get; set; }

		protected override void RenderContents(HtmlTextWriter writer) { writer.Write(Inner); }
	}

	public class TextTemplate : Control
	{
	}

	public class AttachmentsCtl : Control
	{
	}

	public class SearchRange : Control
	{
	}

	/// <summary>A text box bound to "Object.Field", shown after its caption.</summary>
	public class EditBox : TextBox
	{
		public string Bind { get; set; }
		public bool Required { get; set; }
		public string Caption { get; set; }

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<label for=\"" + ClientID + "\">" + HttpUtility.HtmlEncode(Caption) + "</label> ");
			base.Render(writer);
		}
	}

	public class HTMLComments : EditBox
	{
		public HTMLComments() { TextMode = TextBoxMode.MultiLine; }
	}

	/// <summary>A submit button that runs the applet method named by Command.</summary>
	public class Button : WebControl
	{
		public Button() : base(HtmlTextWriterTag.Input) { }

		public string Text { get; set; }
		public string Command { get; set; }

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			base.AddAttributesToRender(writer);
		}
	}

	public class MenuCommand : Button
	{
	}

	/// <summary>With AutoPostBack, a click runs the applet method named by Command.</summary>
	public class CheckBox : System.Web.UI.WebControls.CheckBox
	{
		public string Command { get; set; }
	}

	public class GridColumn : Control
	{
		public string Bind { get; set; }
		public string HeaderText { get; set; }
	}

	/// <summary>A table of the rows in its GridState, with a selection box per row.</summary>
	public class Grid : Control
	{
		internal GridState State { get; set; }

		/// <summary>The rows kept from the last search, with the rows whose boxes were posted selected.</summary>
		internal GridState ReadState(GridState state)
		{
			if (state == null)
			{
				state = new GridState();
				foreach (GridColumn column in Controls.OfType<GridColumn>())
					state.Columns.Add(new GridColumn { ID = column.ID, Bind = column.Bind, HeaderText = column.HeaderText });
			}
			if (Page.IsPostBack)
			{
				string[] selected = Page.Request.Form.GetValues(UniqueID) ?? new string[0];
				state.SelectedRows = selected.Select(index => state.Rows[int.Parse(index)]).ToList();
			}
			return state;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<table id=\"" + ClientID + "\" border=\"1\"><tr><th></th>");
			foreach (GridColumn column in State.Columns)
				writer.Write("<th>" + HttpUtility.HtmlEncode(column.HeaderText) + "</th>");
			writer.Write("</tr>");
			for (int i = 0; i < State.Rows.Count; i++)
			{
				writer.Write("<tr><td><input type=\"checkbox\" name=\"" + UniqueID + "\" value=\"" + i + "\""
					+ (State.SelectedRows.Contains(State.Rows[i]) ? " checked" : "") + " /></td>");
				foreach (GridState.GridCell cell in State.Rows[i].Cells)
					writer.Write("<td>" + HttpUtility.HtmlEncode(cell.Value.ToString()) + "</td>");
				writer.Write("</tr>");
			}
			writer.Write("</table>");
		}
	}

	public class GridState
	{
		public List<GridColumn> Columns { get; } = new List<GridColumn>();
		public List<GridRow> Rows { get; } = new List<GridRow>();
		public List<GridRow> SelectedRows { get; set; } = new List<GridRow>();

		public class GridRow
		{
			public List<GridCell> Cells { get; } = new List<GridCell>();
		}

		public class GridCell
		{
			public GridColumn Column { get; set; }
			/// <summary>An unset date is DateTime.MinValue, an unset text "".</summary>
			public object Value { get; set; }
		}
	}
}
