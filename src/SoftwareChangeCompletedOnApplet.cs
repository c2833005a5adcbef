/*
 * Runs a modal step that stamps one QA date and time onto a batch of existing software changes.
 * InitView takes an ArrayList of change keys, stores it and opens the completion page.
 * SaveStateSettings and RetrieveStateSettings carry that list from one request to the next.
 * SetDefaultValues leaves one blank SoftwareChange in CompList. OnCompletedSave copies that
 * component's QADateTime onto each listed change, updates them all, shows a localized confirmation
 * for each key and closes the view, while OnCompletedCancel only clears CompList and closes.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Licensing;
using Welririx.UI.Web;
using Welririx.UI.Web.Permissions;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Worklist;
using Welririx.Resources;
using System.Runtime.Remoting.Messaging;
using System.Data.SqlTypes;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Search;

namespace Welririx.BRABERO
{
	#region SoftwareChangeCompletedOnApplet class
	public class SoftwareChangeCompletedOnApplet : Welririx.UI.Web.ChildVisualApplet
	{
		private const string	m_SoftwareChange = "SoftwareChange";
		/// <summary>
		/// State key of the selected change keys.
		/// </summary>
		private const string	m_SelectedSoftwareChanges = "SelectedSoftewareChanges";
		private const string m_MSG_COMPLETEDSUCCESSID				= "CompletedSuccess";
		/// <summary>
		/// Keys of the changes to complete, stored as boxed ints that OnCompletedSave unboxes. The
		/// list stays null until InitView or the saved state supplies it.
		/// </summary>
		private System.Collections.ArrayList m_SoftwareChangeArrayList;

		public SoftwareChangeCompletedOnApplet()
		{
		}

		protected override string PageUrl
		{
			get
			{
				return this.PagePath + "/SoftwareChangeCompletedOn.aspx";
			}
		}

		protected override Welririx.Core.Result RetrieveStateSettings()
		{
			Welririx.Core.Result result = Welririx.Core.Result.Success;
			result += base.RetrieveStateSettings();
			m_SoftwareChangeArrayList = (ArrayList) GetStateValue(m_SelectedSoftwareChanges);

			return result;
		}

		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings (final);
			// Saving the list on every request keeps the keys given to InitView available to
			// OnCompletedSave on a later postback.
			this.SaveStateValue(m_SelectedSoftwareChanges, m_SoftwareChangeArrayList);
		}
	
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			this.ClearStateValue(m_SelectedSoftwareChanges);
		}

		#region Initialization methods
		/// <summary>
		/// Initialize applet's values
		/// </summary>
		/// <returns>Result object for status</returns>
		protected override Welririx.Core.Result SetDefaultValues()
		{
			Welririx.Core.Result res = Welririx.Core.Result.Success;
			res += base.SetDefaultValues();

			//  Remove all Component from the collection
			if(this.CompList != null) 
				this.CompList.Clear();

			//  Create a new SoftwareChange and add to CompList
			ISoftwareChange oSoftwareChange = (ISoftwareChange) Welririx.Core.ServerApplication.NewComponent("Welririx.BRABERO.SoftwareChange", null, this.CurrentUser);
			// This is the only component left after the clear. OnCompletedSave takes QADateTime
			// from it, so its ID must match the one given in the page collection below.
			if(oSoftwareChange != null) 
				this.CompList.Add(oSoftwareChange, m_SoftwareChange);

			return res;		
		}
		#endregion

		#region Business Object methods
		/// <summary>
		/// Returns the business object collection used for Page level security
		/// </summary>
		/// <param name="BusObjColl">Collection of business objects and screens, if any, used in this process</param>
		public override Welririx.Core.Result GetMainBusObjPageCollection(out Welririx.UI.Web.BusObjPageCollection BusObjColl){
			BusObjColl = new Welririx.UI.Web.BusObjPageCollection();
			BusObjColl.Add(new Welririx.UI.Web.BusObjPageItem("SoftwareChangeCompletedOn.aspx",
				"Welririx.BRABERO.SoftwareChange",
				"SoftwareChange"));
			return Welririx.Core.Result.Success;
		}
		#endregion
		#region Main Process Public methods
		public override Result InitView(object objKeys)
		{
			Result res = Result.Success;

			// If the argument is null, no window opens and Success is returned.
			if(objKeys != null)
			{
				m_SoftwareChangeArrayList = (ArrayList) objKeys;
				res += OpenModalWindow(this.PagePath + "/SoftwareChangeCompletedOn.aspx", 400, 411, "Complete Software Change");
			}
			return res;
		}

		/// <summary>
		/// The method returns void, so the results of Clear and CloseView are gathered but never
		/// passed to the caller.
		/// </summary>
		public void OnCompletedCancel()
		{
			Result result = Result.Success;
			result += this.CompList.Clear();
			result += this.CloseView();
		}

		public Result OnCompletedSave()
		{
			Result result = Result.Success;	

			ArrayList alTempSoftwareChange = new ArrayList(m_SoftwareChangeArrayList.Count);

			ISoftwareChange oSoftwareChangeCompleted = (ISoftwareChange)this.CompList.GetByID(m_SoftwareChange);
			if(oSoftwareChangeCompleted != null)
			{			
				// Every key is loaded before anything is changed. A change is queued only while
				// the combined result is still a success, and all queued changes receive the same
				// QADateTime value.
				foreach(object obj in m_SoftwareChangeArrayList)
				{
					ISoftwareChange oSoftwareChangeTemp = (ISoftwareChange) this.NewComponent("Welririx.BRABERO.SoftwareChange");
					if(oSoftwareChangeTemp != null)
					{
						oSoftwareChangeTemp.SoftwareChangeKey = (int) obj;
						result += oSoftwareChangeTemp.LoadByKey();
					}
					if(result.IsSuccess)
					{
						oSoftwareChangeTemp.QADateTime = oSoftwareChangeCompleted.QADateTime;
						alTempSoftwareChange.Add(oSoftwareChangeTemp);
					}
				}		
				// Updates start only after the load pass has finished, so a failed load leaves
				// every change unsaved.
				if(result.IsSuccess)
				{
					foreach(ISoftwareChange oNoteTemp in alTempSoftwareChange)
					{
						result += oNoteTemp.UpdateSC();
					}
             
					// get the resulting success message
					if(result.IsSuccess)
					{
						string sMsg = m_MSG_COMPLETEDSUCCESSID;

						if (Welririx.Core.ServerApplication.Strings !=null)
						{
							SoftwareChangeCompletedOnApplet myApplet = new SoftwareChangeCompletedOnApplet();
							result += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref sMsg, myApplet, m_MSG_COMPLETEDSUCCESSID);
						}
						if(sMsg != null && sMsg.Length>0)
						{
							// One line is built for each key. With text "Completed {0}" and keys 7
							// and 9, the result is "Completed 7<br>Completed 9".
							string sContent = string.Format(sMsg, ((ISoftwareChange) alTempSoftwareChange[0]).SoftwareChangeKey);
							for(int i=1; i<alTempSoftwareChange.Count; i++)
								sContent += "<br>" + string.Format(sMsg, ((ISoftwareChange) alTempSoftwareChange[i]).SoftwareChangeKey);
							result += OpenMessageBox(sContent, new CmdShowMessageBox.MessageBoxButton[] {CmdShowMessageBox.MessageBoxButton.Ok, CmdShowMessageBox.MessageBoxButton.Cancel});
						}
						// Unlike the assign step, the view closes only if clearing CompList leaves
						// the combined result a success.
						result += this.CompList.Clear();
						if(result.IsSuccess)
						{
							result += this.CloseView();
						}
					}
				}
			}
			return result;
		}
		#endregion

	}
	#endregion
}
