/*
 * Code-behind for the page that shows one software change. It declares the page's edit boxes,
 * buttons, group boxes, navigation bar, comments and attachments controls as protected fields.
 * OnInit attaches Page_Load to the Load event, and Page_Load sets the header title.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Cache;
using Welririx.Core.Collections;
using Welririx.Core.Collections.Base;
using Welririx.Core.Configuration;
using Welririx.Core.Data;
using Welririx.Core.Exceptions;
using Welririx.Core.Filters;
using Welririx.Core.Logging;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Parts;


namespace Welririx.BRABERO
{
	public class SoftwareChangeView : InfoViewerPage
	{
		/// <summary>
		/// ASP.NET fills each protected control field from the page markup by matching the field
		/// name to a control ID, so renaming a field or a control without the other leaves that
		/// field null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox EBSoftwareChangeKey;
		protected Welririx.UI.Web.Controls.EditBox EBRelease;
		protected Welririx.UI.Web.Controls.EditBox EBExpectedReleaseDateTime;
		protected Welririx.UI.Web.Controls.EditBox EBQADateTime;
		protected Welririx.UI.Web.Controls.EditBox EBQABy;
		protected Welririx.UI.Web.Controls.EditBox EBProductFamily;
		protected Welririx.UI.Web.Controls.EditBox EBInitiatedDateTime;
		protected Welririx.UI.Web.Controls.EditBox EBInitiatedBy;
		protected Welririx.UI.Web.Controls.EditBox EBDocumentedDateTime;
		protected Welririx.UI.Web.Controls.EditBox EBDocumentedBy;
		protected Welririx.UI.Web.Controls.EditBox EBCompletedDateTime;
		protected Welririx.UI.Web.Controls.EditBox EBAssignedTo;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.Button button4;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox2;
		protected Welririx.UI.Web.Controls.HTMLComments HTMLComments2;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox3;
		protected Welririx.UI.Web.Controls.Button button5;
		protected Welririx.UI.Web.Controls.Button button6;
		protected Welririx.UI.Web.Controls.AttachmentsCtl AttachmentsCtl1;
		protected Welririx.UI.Web.Controls.EditBox EBInitialReviewBy;
		protected Welririx.UI.Web.Controls.EditBox EBDesignedBy;
		protected Welririx.UI.Web.Controls.EditBox EBCodeReviewBy;
		protected Welririx.UI.Web.Controls.EditBox EBFuncReviewBy;
		protected Welririx.UI.Web.Controls.EditBox EBDesignedDateTime;
		protected Welririx.UI.Web.Controls.EditBox EBAssignedDateTime;
		protected Welririx.UI.Web.Controls.EditBox EBCodeReviewDateTime;
		protected Welririx.UI.Web.Controls.EditBox EBInitialReviewDateTime;
		protected Welririx.UI.Web.Controls.EditBox EBFuncReviewDateTime;
		protected Welririx.UI.Web.Controls.EditBox Editbox1;
		protected Welririx.UI.Web.Controls.EditBox Editbox2;
		protected Welririx.UI.Web.Controls.EditBox Editbox3;
		protected Welririx.UI.Web.Controls.EditBox Editbox4;
		protected Welririx.UI.Web.Controls.EditBox Editbox5;
		protected Welririx.UI.Web.Controls.EditBox Editbox6;
		protected Welririx.UI.Web.Controls.EditBox Editbox7;
	
		protected Welririx.UI.Web.Controls.Button button3;
	  
	  
		/// <summary>
		/// Runs on every request, postbacks included, because InitializeComponent attaches it to
		/// Load; it only sets a fixed header title string.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			HeaderTitle = "SoftwareChangeApplet";
		}

		/// <summary>
		/// Calls InitializeComponent first, then base.OnInit. Without the InitializeComponent call,
		/// Page_Load is never attached and the header title is never set.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Runs after InitializeComponent, so the Load handler is already in place before the
			// base InfoViewerPage initialisation runs.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
