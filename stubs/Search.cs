// Stand-in for the Welririx framework: the search applet, which fills the grid from the table its
// columns are bound to, and the host page (Search.axd) that shows its user control in a form.
using System;
using System.Collections;
using System.Linq;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
	public class SearchApplet : VisualApplet
	{
		private const string m_CONTROL_URL = "SearchControlUrl";

		internal string ControlUrl { get { return (string) GetStateValue(m_CONTROL_URL); } }

		public Result InitView(bool isPopup, string controlUrl)
		{
			SaveStateValue(m_CONTROL_URL, controlUrl);
			return SetViewPage(PagePath + "/Search.axd");
		}

		public Result InitView(bool isPopup, bool isModal, string controlUrl) { return InitView(isPopup, controlUrl); }

		/// <summary>Each non-empty bound criterion matches the fields that start with its text.</summary>
		public virtual Result PerformSearch()
		{
			DBOperativeCollection operatives = new DBOperativeCollection();
			foreach (DictionaryEntry bind in VContext.Binds)
			{
				string text = VContext.ControlValues[bind.Key] as string;
				if (!string.IsNullOrEmpty(text))
					operatives.Add(new IDOperativeByCommonID(null, (string) bind.Value, ComparisonOperator.Like, text + "%"));
			}
			return PerformSearchAddingWhereOps(operatives);
		}

		/// <summary>Fills the grid with the rows that match all the operatives, in the order of its first column.</summary>
		public Result PerformSearchAddingWhereOps(DBOperativeCollection operatives)
		{
			GridState state = VContext.ControlValues.Values.OfType<GridState>().FirstOrDefault();
			if (state == null)
				return Result.Success;
			string[] fields = state.Columns.Select(column => column.Bind.Split('.')[1]).ToArray();
			state.Rows.Clear();
			state.SelectedRows.Clear();
			return Database.Execute(command =>
			{
				command.CommandText = "SELECT " + string.Join(", ", fields) + " FROM " + state.Columns[0].Bind.Split('.')[0]
					+ operatives.ToWhereClause(command) + " ORDER BY " + fields[0];
				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						GridState.GridRow row = new GridState.GridRow();
						for (int i = 0; i < fields.Length; i++)
						{
							object value = reader.IsDBNull(i) ? (reader.GetFieldType(i) == typeof(DateTime) ? (object) DateTime.MinValue : "") : reader.GetValue(i);
							row.Cells.Add(new GridState.GridCell { Column = state.Columns[i], Value = value });
						}
						state.Rows.Add(row);
					}
				}
				return Result.Success;
			});
		}
	}

	/// <summary>Search.axd?inst=(applet): loads the search applet's user control into a form.</summary>
	public class SearchHostPage : Welririx.UI.Web.Controls.Page, IRequiresSessionState
	{
		protected override void OnInit(EventArgs e)
		{
			Controls.Add(new LiteralControl("<!DOCTYPE html>\n<html>"));
			Controls.Add(new HtmlHead { Title = "Search" });
			Controls.Add(new LiteralControl("<body>"));
			HtmlForm form = new HtmlForm { ID = "SearchForm" };
			Controls.Add(form);
			Controls.Add(new LiteralControl("</body></html>"));
			SearchApplet applet = VisualApplet.Find(Request.QueryString["inst"]) as SearchApplet;
			if (applet != null)
			{
				Control view = LoadControl(applet.ControlUrl);
				view.ID = System.IO.Path.GetFileNameWithoutExtension(applet.ControlUrl);
				form.Controls.Add(view);
			}
			base.OnInit(e);
		}
	}
}
