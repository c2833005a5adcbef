using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.CustomForms.Events;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core;


namespace Welririx.BRABERO
{
	/// <summary>
	/// Summary description for PostSubmitSC.
	/// </summary>
	public class PostSubmitSC : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// Fields are bound by control ID from the markup, so renaming one breaks the binding.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.SubProcessBox SubProcessBox1;
		protected Welririx.UI.Web.Controls.TextTemplate TextTemplate1;
		protected Welririx.UI.Web.Controls.Label lbSoftwareChangeNo;
		protected Welririx.UI.Web.Controls.Label lbMessage;
	
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		// 
		// CODEGEN: NOTE: Do not set the ID for this page control in design view.
		// 
		private void InitializeComponent()
		{    
			this.ID = "PostSubmitSC";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The message comes from the query string, so it is HTML-encoded before display. A
			// missing Msg parameter goes through the same call.
			lbMessage.Text = HttpUtility.HtmlEncode(Request.QueryString["Msg"]);
		}

	}
}
