/*
 * Code-behind for the page that SoftwareChangeApplet shows through its PageUrl to create a
 * software change. It declares the page's navigation bar, edit boxes, attachments control and HTML
 * comments control, and its load handler only sets HeaderTitle. Filling in the new change and
 * calling Create happen in the applet, not here.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.CustomForms.Events;

namespace Welririx.BRABERO 
{
	public class CreateSoftwareChange : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.NavigationBar NBCreateSoftwareChange;
		protected Welririx.UI.Web.Controls.EditBox EBAssignedTo;
		protected Welririx.UI.Web.Controls.EditBox EBInitiatedBy;
		protected Welririx.UI.Web.Controls.EditBox EBProductFamily;
		protected Welririx.UI.Web.Controls.EditBox EBExpectedReleaseDateTime;
		protected Welririx.UI.Web.Controls.EditBox EBRelease;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.EditBox EditBox1;
		protected Welririx.UI.Web.Controls.AttachmentsCtl AttachmentsCtl1;
		protected Welririx.UI.Web.Controls.EditBox EditBox2;
		protected Welririx.UI.Web.Controls.EditBox Editbox3;
		protected Welririx.UI.Web.Controls.EditBox Editbox4;
		protected Welririx.UI.Web.Controls.EditBox Editbox5;
		protected Welririx.UI.Web.Controls.HTMLComments HTMLCSoftwareChangeDescription;
	
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that Page_Load is subscribed before the
		/// load stage of the lifecycle is reached.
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// There is no IsPostBack check, so the title is set again on every postback.
			this.HeaderTitle = "SoftwareChangeApplet";
		}
	}
}
