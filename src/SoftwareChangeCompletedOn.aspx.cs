using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core;


namespace Welririx.BRABERO
{
	/// <summary>
	/// Summary description for SoftwareChangeCompletedOn.
	/// </summary>
	public class SoftwareChangeCompletedOn : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// The field is pre-filled with the current server time on first load only, so a user's
		/// edit survives postbacks.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebCompletedOn;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
	
		#region Web Form Designer generated code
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
			if(!IsPostBack)
			{
				// The value uses the server culture's default DateTime format.
				this.ebCompletedOn.Text = DateTime.Now.ToString();
			}
		}
	}
}
