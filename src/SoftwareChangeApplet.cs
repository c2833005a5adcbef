using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Licensing;
using Welririx.Resources;
using Welririx.Worklist;
using Welririx.Search;

namespace Welririx.BRABERO
{
	#region SoftwareChangeApplet class
	public class SoftwareChangeApplet : Welririx.UI.Web.VisualApplet
	{
		private const string m_SOFTCHG						= "SoftwareChange";
		private const int m_CODE							= 1;								// PRODUCT API CODE
		private const string m_MSG_CREATEFAILEDID			= "CreateFailed";
		private const string m_PAGE_LIST					= "PageList";
		private const string m_PAGE_NEW						= "NewSC";
		private const string m_CREATE_NOTE_PAGE				= "CreateSoftwareChange.aspx";
		private const string m_POST_SUBMIT_PAGE				= "PostSubmitSC.aspx";

		public SoftwareChangeApplet()
		{
		}

		#region PageUrl method
		protected override string PageUrl
		{
			get
			{
				// This path must match m_CREATE_NOTE_PAGE and the page name given in
				// GetMainBusObjPageCollection, or page-level security and current-page checks stop
				// lining up.
				return this.PagePath + "/CreateSoftwareChange.aspx";
			}
		}
		#endregion
		#region Entrance Point methods
		/// <summary>
		/// Called first time the process is started; either from a menu or login.
		/// Always called the first time the request comes in, regardless 
		/// of where it comes from. So this is the catch-all first case.
		/// Sets page to first page, and saves some state variables.
		/// </summary>
		/// <returns>Result object for status</returns>
		public override Result InitView()
		{
			Result res = Result.Success;

			// set to a new workflow process
			this.SaveStateValue(m_PAGE_NEW,true);
			
			// save processed page for back navigation
			AddCurrentPage(m_CREATE_NOTE_PAGE);
			// The page is pushed onto the page stack before the view changes, so
			// RetrieveCurrentPage reports the create page afterwards.
			res += SetViewPage(PageUrl);
			return res;
		}
		#endregion

		#region Initialization methods
		protected override Welririx.Core.Result InitialLoad()
		{
			Welririx.Core.Result myResult = Welririx.Core.Result.Success;
			myResult += base.InitialLoad();
			if (myResult.IsSuccess)
			{
				// The page name comes back without its query string, so the post-submit entry
				// pushed as a bare name compares equal here.
				string currentPageName = this.RetrieveCurrentPage();
				ISoftwareChange myComponent =  (ISoftwareChange) this.CompList.GetByID(m_SOFTCHG); 

				// The summary is filled in only when the top of the page stack is the post-submit
				// page and a component exists. On any other page, or with an empty stack (which
				// gives ""), nothing is set.
				if (currentPageName.CompareTo(m_POST_SUBMIT_PAGE)==0 && myComponent != null)
				{
					string tp;
					myResult += this.SetControlValue("lbSoftwareChangeNo",myComponent.SoftwareChangeKey.ToString());
					if (myResult.IsSuccess)
					{
						// The summary is built only if setting the key label succeeded. A failure
						// there leaves SubProcessBox1 unchanged.
						myResult += GetSummaryString(myComponent, out tp);
						if (myResult.IsSuccess)
						{
							SubProcessBox subprocessbox = (SubProcessBox) this.FindControl("SubProcessBox1");
							subprocessbox.Inner = tp;
						}
					}
				}
			}
			return myResult;
		}


		/// <summary>
		/// Initialize applet's values
		/// </summary>
		/// <returns>Result object for status</returns>
		protected override Welririx.Core.Result SetDefaultValues()
		{
			Welririx.Core.Result myResult = Welririx.Core.Result.Success;
			myResult += base.SetDefaultValues();
			if (myResult.IsSuccess)
			{	
				// The stack is cleared only when the base defaults succeed, but it is replaced
				// below in every case, so the list always starts empty after this method.
				this.SaveStateValue(m_PAGE_LIST, null);
			}

			Stack pageList = new Stack();
			if (pageList != null)
			{
				this.SaveStateValue(m_PAGE_LIST, pageList);
			}

			// new software change notes
			this.SaveStateValue(m_PAGE_NEW,true);

			// A new component replaces any one already present under the same ID, so restarting
			// gives a blank change with a fresh initiation time.
			ISoftwareChange mySC = ServerApplication.NewComponent("Welririx.BRABERO.SoftwareChange", null, this.CurrentUser) as ISoftwareChange;
			if (mySC != null)
			{
				this.CompList.Add(mySC, m_SOFTCHG);
				// set initial state values
				mySC.InitiatedBy = this.CurrentUser.Employee;
				mySC.InitiatedDateTime = System.DateTime.Now;
			}
			return myResult;
		}
		#endregion

		#region Cleanup method
		/// <summary>
		/// Do seperately first, as a guarantee to clean up
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			this.ClearStateValue(m_PAGE_LIST);
			this.ClearStateValue(m_PAGE_NEW);

		}
		#endregion

		#region Business Object methods
		/// <summary>
		/// Returns the business object collection used for Page level security
		/// </summary>
		/// <param name="BusObjColl">Collection of business objects and screens, if any, used in this process</param>
		public override Welririx.Core.Result GetMainBusObjPageCollection(out Welririx.UI.Web.BusObjPageCollection BusObjColl)
		{
			BusObjColl = new Welririx.UI.Web.BusObjPageCollection();
			BusObjColl.Add(new Welririx.UI.Web.BusObjPageItem("CreateSoftwareChange.aspx", "Welririx.BRABERO.SoftwareChange", m_SOFTCHG));
			return Welririx.Core.Result.Success;
		}
		#endregion
		
		#region Main Process Public methods

		#region Button click methods

		/// <summary>
		/// The create runs only after the page controls validate. If validation fails, the method
		/// returns Success without saving anything.
		/// </summary>
		public Welririx.Core.Result SaveSoftwareChange()
		{
			Welririx.Core.Result myResult = Welririx.Core.Result.Success;
			if (ValidatePageControls())
			{
				ISoftwareChange mySC = (ISoftwareChange) this.CompList.GetByID(m_SOFTCHG);
				if (mySC != null)
				{
					myResult += mySC.Create();
					if(myResult.IsSuccess)
					{
						string strMessage = "was successfully created.";

						// set next destination ...

						AddCurrentPage(m_POST_SUBMIT_PAGE);
						// The message is placed unencoded in the query string. PostSubmitSC
						// encodes it before display, so the text should stay free of '&' and '#'
						// or it will be cut short.
						myResult += this.SetViewPage(this.PagePath + "/PostSubmitSC.aspx?Msg=" + strMessage);
					}
					else
					{
						// The CreateFailed text is added to the failure that Create returned,
						// unless the localized lookup returns it empty.
						string strMessageStr = m_MSG_CREATEFAILEDID;
						SoftwareChangeApplet myApplet = new SoftwareChangeApplet();
				
						if (ServerApplication.Strings !=null)
						{
							myResult += ServerApplication.Strings.LoadLocalString(ref strMessageStr, myApplet, m_MSG_CREATEFAILEDID);
						}
						if(strMessageStr != null && strMessageStr.Length>0)
						{
							myResult += new Result(m_CODE, ResultSeverity.Error, strMessageStr);
						}
					}
				}
			}
			return myResult;
		}
				

		public Welririx.Core.Result OpenInfoviewer() 
		{
			Welririx.Core.Result myResult = Welririx.Core.Result.Success;
			ISoftwareChange mySC = (ISoftwareChange) this.CompList.GetByID(m_SOFTCHG);
			if(mySC != null)
			{				
				myResult += CallChildApplet("Welririx.BRABERO.SoftwareChangeViewerApplet", null, mySC.SoftwareChangeKey);	
			}
			return myResult;
		}
	
		#endregion 

		#region Other methods

		private Welririx.Core.Result GetSummaryString(ISoftwareChange oSoftwareChange, out string sTemp)
		{
			Welririx.Core.Result myResult = Welririx.Core.Result.Success;
			sTemp ="";

			// {0} is the product family and {1} is the initiator. Both are HTML-encoded because
			// the result goes into SubProcessBox.Inner as markup.
			string sSummaryFormat="<B>ProductFamily:  </B> {0}<BR>" +
											"<B>SoftwareChangeBy:  </B> {1}<BR>";

			if (oSoftwareChange != null) 
			{
				sTemp = string.Format(sSummaryFormat, HttpUtility.HtmlEncode(oSoftwareChange.ProductFamily.ToString()),HttpUtility.HtmlEncode(oSoftwareChange.InitiatedBy.ToString()));
			}

			return myResult;
		}
		#endregion

		public Welririx.Core.Result RestartProcess()
		{
			Welririx.Core.Result res = Welririx.Core.Result.Success;
		
			// InitView runs only if the defaults were reset successfully, so a failed reset leaves
			// the current view in place.
			res += this.SetDefaultValues();
			if (res.IsSuccess)
				res += this.InitView();

			return res;
		}		
		#endregion

		#region Protected methods
		/// <summary>
		/// Adds the current page to the list of pages.
		/// </summary>
		protected void AddCurrentPage(string strPageUrl)
		{
			Stack PageList = (Stack) this.GetStateValue(m_PAGE_LIST);
			if(PageList != null)
			{
				PageList.Push(strPageUrl);
			}
		}

		/// <summary>
		/// Returns the current page from the list after removing the parapmeters
		/// </summary>
		protected string RetrieveCurrentPage()
		{
			string strCurrPage="";
			Stack PageList = (Stack) this.GetStateValue(m_PAGE_LIST);
			if(PageList != null && PageList.Count > 0 && PageList.Peek() != null)
			{
				strCurrPage = (string)PageList.Peek();

				// The query string is removed for the comparison. For example,
				// "PostSubmitSC.aspx?Msg=x" becomes "PostSubmitSC.aspx". The check is > 0, so a
				// string that begins with "?" is kept whole.
				int qsParam = strCurrPage.IndexOf("?");
				if(qsParam > 0)
				{
					strCurrPage = strCurrPage.Substring(0,qsParam);
				}
			}
			return strCurrPage;
		}
		#endregion
	}
	#endregion

}
