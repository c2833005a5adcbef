using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Cache;
using Welririx.Core.Collections;
using Welririx.Core.Collections.Base;
using Welririx.Core.Configuration;
using Welririx.Core.Data;
using Welririx.Core.Exceptions;
using Welririx.Core.Filters;
using Welririx.Search;
using Welririx.UI.Web;
using System.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core.Logging;


namespace Welririx.BRABERO
{
	/// <summary>
	/// Applet that opens and saves a single software change.
	/// </summary>
	public class SoftwareChangeViewerApplet : Welririx.UI.Web.InfoViewerApplet
	{

		/// <summary>
		/// Id under which the loaded component is stored in CompList. SaveSoftwareChange looks it
		/// up by the same id.
		/// </summary>
		private const string m_SOFTCHG = "SoftwareChange";
		/// <summary>
		/// Result code attached to the error added when an update fails.
		/// </summary>
		private const long m_CODE = 1;
		private const string m_MSG_UPDATEFAILEDID = "UpdateFailed";


		/// <summary>
		/// Initializes a new instance of the SoftwareChangeViewerApplet class.
		/// </summary>
		public SoftwareChangeViewerApplet() : base()
		{
		}
	  
    
		/// <summary>
		/// PageUrl property is the path for the window being opened
		/// </summary>
		protected override string PageUrl
		{
			get 
			{
				return PagePath + "/SoftwareChangeView.aspx";
			}
		}
    
    
		/// <summary>
		/// Returns in the session key for the window popup source.
		/// </summary>
		protected string SessionPopupSource
		{
			get
			{
				// Keyed by instance id, so several open viewer windows each get their own session
				// entry.
				return VContext.InstanceId + "_SOURCE";
			}
		}
    

		/// <summary>
		/// InitView overridden here to call the open window method
		/// </summary>
		/// <returns></returns>
		public override Result InitView()
		{      
			Result rslt = Result.Success;

			// The popup is always opened at a fixed 800 by 616 size.
			rslt += OpenWindow(PageUrl, 800, 616);

			return rslt;
		}

		/// <summary>
		/// Runs the base InitialLoad.
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			Result rslt = Result.Success;
      
			rslt += base.InitialLoad();

			return rslt;
		}


        public override Result InitView(object objKey)
		{
			Result rslt = Result.Success;
			rslt += InitInfoViewer(objKey, m_SOFTCHG);

            // objKey must be a boxed int, otherwise this cast throws. InitInfoViewer has already
            // run with the same key before this point.
            int softwareChangeKey = (int)objKey;

            // Create the object 
            ISoftwareChange _SoftwareChange = ServerApplication.NewComponent("Welririx.BRABERO.SoftwareChange", null, CurrentUser) as ISoftwareChange;
            if (_SoftwareChange != null)
            {

                // Add to the component collection
                CompList.Add(_SoftwareChange, m_SOFTCHG);
                _SoftwareChange.SoftwareChangeKey = softwareChangeKey;

                rslt += _SoftwareChange.LoadByKey();
            }

            // The window opens only when initialization and loading both succeed.
            if (rslt.IsSuccess)
				rslt += InitView();


			return rslt;
		}


		/// <summary>
		/// This method gets called by the infoviewer page to save the software change.  All front end
		/// business rules are handled in the _SoftwareChange.cs file.
		/// </summary>
		/// <returns></returns>
		public Result SaveSoftwareChange()
		{
			Result rslt = Result.Success;
			string local_string;

			
			// When page validation fails, nothing is saved and Success is returned.
			if(ValidatePageControls())
			{
				ISoftwareChange myComponent = (ISoftwareChange) CompList.GetByID(m_SOFTCHG);

				if (myComponent != null)
				{
					rslt += myComponent.UpdateSC();
					if (rslt.IsSuccess)
						rslt = Page.AddCommand(new CmdUpdateRecordSuccess());
					else
					{
						// The text starts out as the message id. It is replaced only if a
						// localized string is found.
						local_string = m_MSG_UPDATEFAILEDID;

						if (ServerApplication.Strings != null)
						{
							SoftwareChangeViewerApplet slApplet = new SoftwareChangeViewerApplet();
							rslt += ServerApplication.Strings.LoadLocalString(ref local_string, slApplet, m_MSG_UPDATEFAILEDID);
						}

						if (local_string != null && local_string.Length > 0)
							rslt += new Result(m_CODE, ResultSeverity.Error, local_string);	
					}
						
				}
			}
			return rslt;
		}
		

    }
}
