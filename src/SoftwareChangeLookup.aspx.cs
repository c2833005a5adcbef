/*
 * Declares the controls of a software change lookup control. These are filter edit boxes for
 * people, release and product family, a date range, two checkboxes, a button, two menu commands,
 * and grids whose columns cover the design and review steps. ASP.NET fills these fields from the
 * markup by matching control IDs to field names. The load handler is empty, so the class adds no
 * behavior of its own.
 */
namespace Welririx.BRABERO 
{
	using System;
	using System.Web;
	using Welririx.Core;
	using Welririx.Core.AccessControl;
	using Welririx.Core.Business;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Events;
	using Welririx.Resources;
	using Welririx.Utility;
	using Welririx.Licensing;
	using Welririx.Core.Data;
	using Welririx.UI.Web.Controls;
	using Welririx.Worklist;
	using Welririx.Relationship;
	using Welririx.Server;
	using Welririx.Search;

	/// <summary>
	/// The class is abstract because ASP.NET compiles the .ascx markup into a class that derives
	/// from this one, and that derived class is the one that gets created.
	/// </summary>
	public abstract class SoftwareChangeLookup : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Grid Grid1;
		protected Welririx.UI.Web.Controls.EditBox EBAssignedTo;
		protected Welririx.UI.Web.Controls.EditBox EBDocumentedBy;
		protected Welririx.UI.Web.Controls.EditBox EBInitiatedBy;
		protected Welririx.UI.Web.Controls.EditBox EBQABy;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange1;
		protected Welririx.UI.Web.Controls.EditBox EBRelease;
		protected Welririx.UI.Web.Controls.EditBox EBProductFamily;
		protected Welririx.UI.Web.Controls.EditBox Editbox1;
		protected Welririx.UI.Web.Controls.CheckBox cbAssigned;
		protected Welririx.UI.Web.Controls.CheckBox cbOpenUnassigned;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.MenuCommand mnuAssign;
		protected Welririx.UI.Web.Controls.MenuCommand mnuComplete;
		/// <summary>
		/// The column fields are declared so that code can reach individual grid columns by name.
		/// </summary>
		protected Welririx.UI.Web.Controls.GridColumn GDColDesignedBy;
		protected Welririx.UI.Web.Controls.GridColumn GDColDesignedDateTime;
		protected Welririx.UI.Web.Controls.GridColumn GDColAssignedDate;
		protected Welririx.UI.Web.Controls.GridColumn GDColInitialReviewBy;
		protected Welririx.UI.Web.Controls.GridColumn GDColInitialReviewDate;
		protected Welririx.UI.Web.Controls.GridColumn GDColCodeReviewBy;
		protected Welririx.UI.Web.Controls.GridColumn GDColCodeReviewDate;
		protected Welririx.UI.Web.Controls.GridColumn GDColFuncReviewBy;
		protected Welririx.UI.Web.Controls.GridColumn GDColFuncReviewDate;
		protected Welririx.UI.Web.Controls.EditBox Editbox2;
		protected Welririx.UI.Web.Controls.EditBox Editbox3;
		protected Welririx.UI.Web.Controls.EditBox Editbox4;
		protected Welririx.UI.Web.Controls.EditBox Editbox5;
		protected Welririx.UI.Web.Controls.Grid GD1;
	
		#region Web Form Designer generated code
		/// <summary>
		/// Page_Load is wired before base.OnInit runs. Load is raised later in the lifecycle, so
		/// the handler is attached in time.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Runs on every load and does nothing.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
	}


	
}
