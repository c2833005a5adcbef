/*
 * Runs a modal step that sets the QA employee on a batch of existing software changes. A caller
 * passes an ArrayList of change keys to InitView, which keeps the list and opens the assign page.
 * The list is written to state after each request and read back before the next, so it is still
 * there when OnAssignToSave runs. SetDefaultValues puts one blank SoftwareChange in CompList under
 * the ID that the page collection names. OnAssignToSave copies that component's QABy employee onto
 * every listed change, saves each one, shows a localized confirmation and closes the view.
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
	#region SoftwareChangeAssignToApplet class
	public class SoftwareChangeAssignToApplet : Welririx.UI.Web.ChildVisualApplet
	{
		private const string	m_SoftwareChange = "SoftwareChange";
		private const string	m_SoftwareChangeNotes = "SelectedSoftwareChanges";
		private const string m_MSG_ASSIGNEDSUCCESSID				= "AssignedSuccess";

		/// <summary>
		/// Keys of the changes to update, stored as boxed ints. InitView sets this list and
		/// RetrieveStateSettings reloads it from state.
		/// </summary>
		private System.Collections.ArrayList m_SoftwareChangeArrayList;

		public SoftwareChangeAssignToApplet()
		{
		}

		protected override string PageUrl
		{
			get
			{
				return this.PagePath + "/SoftwareChangeAssignTo.aspx";
			}
		}

		protected override Welririx.Core.Result RetrieveStateSettings()
		{
			Welririx.Core.Result result = Welririx.Core.Result.Success;
			result += base.RetrieveStateSettings();
			m_SoftwareChangeArrayList = (ArrayList) GetStateValue(m_SoftwareChangeNotes);

			return result;
		}

		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings (final);
			// The list is written back on every request, so the keys passed to InitView are still
			// available when the save request arrives.
			this.SaveStateValue(m_SoftwareChangeNotes, m_SoftwareChangeArrayList);
		}
	
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			this.ClearStateValue(m_SoftwareChangeNotes);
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
			// Because CompList was cleared first, this blank component is the only one left.
			// OnAssignToSave reads QABy from it.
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
			BusObjColl.Add(new Welririx.UI.Web.BusObjPageItem("SoftwareChangeAssignTo.aspx",
				"Welririx.BRABERO.SoftwareChange",
				"SoftwareChange"));
			return Welririx.Core.Result.Success;
		}
		#endregion
		#region Main Process Public methods
		public override Result InitView(object objKeys)
		{
			Result res = Result.Success;

			// If no keys are passed, no window opens and Success is returned.
			if(objKeys != null)
			{
				m_SoftwareChangeArrayList = (ArrayList) objKeys;
				res += OpenModalWindow(this.PagePath + "/SoftwareChangeAssignTo.aspx", 400, 211, "Assign Software Change");
			}
			return res;
		}

		public Result OnAssignToSave()
		{
			Result result = Result.Success;	

			ArrayList alTempSoftwareChange = new ArrayList(m_SoftwareChangeArrayList.Count);

			ISoftwareChange oSoftwareChangeAssignTo = (ISoftwareChange)this.CompList.GetByID(m_SoftwareChange);
			if(oSoftwareChangeAssignTo != null)
			{			
				// The first pass only loads. For each key it builds a fresh component and calls
				// LoadByKey, and the change joins the update list only while the combined result
				// is still a success.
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
						oSoftwareChangeTemp.QABy.EmployeeID = oSoftwareChangeAssignTo.QABy.EmployeeID;
						alTempSoftwareChange.Add(oSoftwareChangeTemp);
					}
				}		
				// The second pass starts only after every load, so no update is written once a
				// failed load has spoiled the combined result.
				if(result.IsSuccess)
				{
					foreach(ISoftwareChange oNoteTemp in alTempSoftwareChange)
					{
						result += oNoteTemp.UpdateSC();
					}
                    
					// get the resulting success message
					if(result.IsSuccess)
					{
						string sMsg = m_MSG_ASSIGNEDSUCCESSID;
                        
						if (Welririx.Core.ServerApplication.Strings !=null)
						{
							SoftwareChangeAssignToApplet myApplet = new SoftwareChangeAssignToApplet();
							result += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref sMsg, myApplet, m_MSG_ASSIGNEDSUCCESSID);
						}
						if(sMsg != null && sMsg.Length>0)
						{
							// Each key gets its own line. With localized text "Change {0}
							// assigned" and keys 12 and 15, the box shows "Change 12
							// assigned<br>Change 15 assigned".
							string sContent = string.Format(sMsg, ((ISoftwareChange) alTempSoftwareChange[0]).SoftwareChangeKey);
							for(int i=1; i<alTempSoftwareChange.Count; i++)
								sContent += "<br>" + string.Format(sMsg, ((ISoftwareChange) alTempSoftwareChange[i]).SoftwareChangeKey);
							result += OpenMessageBox(sContent, new CmdShowMessageBox.MessageBoxButton[] {CmdShowMessageBox.MessageBoxButton.Ok, CmdShowMessageBox.MessageBoxButton.Cancel});
						}
						// Clear and CloseView run whether or not a message was shown, and their
						// results are not added to result.
						this.CompList.Clear();
						this.CloseView();
					}

				}
			}
			return result;
		}
		#endregion
	}	
	#endregion
}
