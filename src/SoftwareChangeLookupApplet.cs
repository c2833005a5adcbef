using System;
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
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Parts;
using Welririx.Core.Logging;

namespace Welririx.BRABERO
{
	/// <summary>
	/// Search applet for change notes. The Assigned and Open Unassigned checkboxes replace the
	/// user's own criteria with fixed filters. The grid actions hand the selected note keys to a
	/// child applet.
	/// </summary>
	public class SoftwareChangeLookupApplet : SearchApplet
	{

		private const string m_MSG_NOTECOMPLETEID = "NoteComplete";
		private const string m_MSG_NOTEASSIGNEDID = "NoteAssigned";

		/// <summary>
		/// Grid cell indexes of the QA By and QA Date columns. Each must match the column order of
		/// the lookup grid. The Complete check also reads the cell just before qaDateColumn, which
		/// is qaByColumn.
		/// </summary>
		private int qaByColumn = 9;
		private int qaDateColumn = 10;

		/// <summary>
		/// Constructor sets the view.
		/// </summary>
		public SoftwareChangeLookupApplet()
			: base()
		{
		}

		/// <summary>
		/// Overrides SearchApplet setting the view URL.
		/// </summary>
		public override Result InitView()
		{
			return base.InitView(false, PagePath + "/SoftwareChangeLookup.ascx");
		}

		/// <summary>
		/// Overrides SearchApplet setting the view URL.
		/// </summary>
		public Result InitView(bool IsPopup)
		{
			return base.InitView(true, true, PagePath + "/SoftwareChangeLookup.ascx");
		}

		/// <summary>
		/// This method is overwritten here because we are not searching using the search
		/// criteria that the user enters.  We are searching for any open software changes
		/// or any assigned software changes depending on the selection values of the check
		/// boxes.
		/// </summary>
		/// <returns></returns>
		public override Result PerformSearch()
		{
			Result rslt = Result.Success;

			// Without a grid state there is nothing to fill, so the search is skipped and Success
			// is returned.
			GridState theGridState = (GridState)GetControlValueContaining("Grid1");

			// No records retrieved
			if (theGridState == null)
				return rslt;

			object cbAssigned = GetControlValueContaining("cbAssigned");
			object cbOpenUnassigned = GetControlValueContaining("cbOpenUnassigned");

			// If either checkbox is absent or both are cleared, the ordinary search runs on
			// whatever criteria the user entered.
			if (cbAssigned != null && cbOpenUnassigned != null)
			{
				if((bool)cbAssigned || (bool)cbOpenUnassigned)
				{
					DBOperativeCollection Operatives = new DBOperativeCollection();

					if ((bool)cbAssigned)
					{
						// Assigned means an assigned time is present and no completed time is
						// present.
						Operatives.Add(new IDOperativeByCommonID("BRABERO", "SoftwareChange.AssignedDateTime", ComparisonOperator.IsNotNull, "null"));
						Operatives.Add(new IDOperativeByCommonID("BRABERO", "SoftwareChange.CompletedDateTime", ComparisonOperator.IsNull, "null"));
					}
					 
					if ((bool)cbOpenUnassigned)
					{
						// Open unassigned means QABy is an empty string and no QA time is present.
						Operatives.Add(new IDOperativeByCommonID("BRABERO", "SoftwareChange.QABy", ComparisonOperator.Equal, String.Empty));
						Operatives.Add(new IDOperativeByCommonID("BRABERO", "SoftwareChange.QADateTime", ComparisonOperator.IsNull, "null"));
					}

					// Get specific where clause
					rslt += base.PerformSearchAddingWhereOps(Operatives);
				}
				else
				{
					rslt += base.PerformSearch();
				}
			}
			else
			{
				rslt += base.PerformSearch();
			}

			return rslt;
		}

		//
		// COMMANDS
		//

		/// <summary>
		/// This ensures that only the cbAssigned checkbox is checked.
		/// </summary>
		/// <returns></returns>
		public Result OnAssignedSelect()
		{
			Result rslt = Result.Success;
			string openUnassignedCheck = null;

			// Create the loop variabe
			System.Collections.IDictionaryEnumerator myEnumerator = VContext.ControlValues.GetEnumerator();

			object cbAssigned = GetControlValueContaining("cbAssigned");
			object cbOpenUnassigned = GetControlValueContaining("cbOpenUnassigned");

			if (cbAssigned != null && cbOpenUnassigned != null)
			{
				while (myEnumerator.MoveNext())
				{
					// The control key must contain both the search-check prefix and the checkbox
					// name. If several keys match, the last one is used.
					if (myEnumerator.Key.ToString().IndexOf("SearchCheck_") != -1 
						&& myEnumerator.Key.ToString().IndexOf("cbOpenUnassigned") != -1)
					{
						openUnassignedCheck = myEnumerator.Key.ToString();
					}
				}
				
				if(openUnassignedCheck != null)
				{
					// Clearing the other box keeps the two filters from being combined on the next
					// search.
					rslt += SetControlValue(openUnassignedCheck, false);
				}
			}

			return rslt;
		}

		/// <summary>
		/// This ensures that only the cbOpenUnassigned checkbox is checked.
		/// </summary>
		/// <returns></returns>
		public Result OnOpenUnassignedSelect()
		{
			Result rslt = Result.Success;
			string assignedCheck = null;

			// Create the loop variabe
			System.Collections.IDictionaryEnumerator myEnumerator = VContext.ControlValues.GetEnumerator();

			object cbAssigned = GetControlValueContaining("cbAssigned");
			object cbOpenUnassigned = GetControlValueContaining("cbOpenUnassigned");

			if (cbAssigned != null && cbOpenUnassigned != null)
			{
				while (myEnumerator.MoveNext())
				{
					// Mirrors OnAssignedSelect, but clears cbAssigned instead.
					if (myEnumerator.Key.ToString().IndexOf("SearchCheck_") != -1 
						&& myEnumerator.Key.ToString().IndexOf("cbAssigned") != -1)
					{
						assignedCheck = myEnumerator.Key.ToString();
					}
				}
				
				if(assignedCheck != null)
				{
					rslt += SetControlValue(assignedCheck, false);
				}
			}

			return rslt;
		}

		/// <summary>
		/// This event is raised when the "Assign To" Grid action button is clicked.
		/// A front end business rule ensures that only 'Open' Software Change Notes are
		/// able to be selected.  In this applet, it then calls the 
		/// SoftwareChangeAssignToApplet and opens the assignment window.
		/// </summary>
		/// <returns></returns>
		public Result OnAssignTo()
		{

			Result rslt = Result.Success;
			// An empty QA By cell marks a note as open, so only open notes are collected.
			System.Collections.ArrayList assignedNotes = GetSelectedNotes("Assign", qaByColumn);

			if (assignedNotes != null && assignedNotes.Count > 0)
			{
				// The child applet receives an ArrayList of int SoftwareChangeKey values.
				CallChildApplet("Welririx.BRABERO.SoftwareChangeAssignToApplet", null, assignedNotes);
			}
			else 
			{
				// The text starts out as the message id. If Strings is null, the id itself is what
				// gets shown.
				string local_string = m_MSG_NOTEASSIGNEDID;

				if (ServerApplication.Strings != null)
				{
					// A new instance serves only as the lookup context for the localized string.
					SoftwareChangeLookupApplet slApplet = new SoftwareChangeLookupApplet();
					rslt += ServerApplication.Strings.LoadLocalString(ref local_string, slApplet, m_MSG_NOTEASSIGNEDID);
				}

				if (local_string != null && local_string.Length > 0)
				{
					rslt += OpenMessageBox(local_string, CmdShowMessageBox.MessageBoxButton.YesNo, 
						CmdShowMessageBox.MessageBoxButton.OK);
				}


			}


			return rslt;
		}


		/// <summary>
		/// This event is raised when the "Complete" Grid action button is clicked.
		/// A front end business rule ensures that only "Assigned' Software Change 
		/// Notes are able to be selected.  In this applet, it captures the funcReviewDate
		/// on each selected note and passes it to the SoftwareChangeCompletedOnApplet.
		/// All of the appropriate logic is contained in the SoftwareChangeCompletedOnApplet.cs
		/// </summary>
		/// <returns></returns>
		public Result OnComplete()
		{
			Result rslt = Result.Success;
			// Passing qaDateColumn also makes GetSelectedNotes test the cell before it
			// (qaByColumn) for an assignee.
			System.Collections.ArrayList reviewedNotes = GetSelectedNotes("Complete", qaDateColumn);

			if (reviewedNotes != null && reviewedNotes.Count > 0)
			{
				CallChildApplet("Welririx.BRABERO.SoftwareChangeCompletedOnApplet", null, reviewedNotes);
			}	
			else 
			{
				string local_string = m_MSG_NOTECOMPLETEID;

				if (ServerApplication.Strings != null)
				{
					SoftwareChangeLookupApplet slApplet = new SoftwareChangeLookupApplet();
					rslt += ServerApplication.Strings.LoadLocalString(ref local_string, slApplet, m_MSG_NOTECOMPLETEID);
				}

				if (local_string != null && local_string.Length > 0)
				{
					rslt += OpenMessageBox(local_string, CmdShowMessageBox.MessageBoxButton.YesNo, 
						                   CmdShowMessageBox.MessageBoxButton.OK);
				}
			}

			return rslt;
		}

		//
		// HELPER METHODS
		//
		/// <summary>
		/// This method is used to retieve the current notes selected on the grid and returns them in an arraylist.
		/// </summary>
		/// <param name="operation"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		private System.Collections.ArrayList GetSelectedNotes(string operation, int column)
		{
			System.Collections.ArrayList notes = null;
			string theKey = "";
			// The first control key ending in "Grid1" is taken as the grid.
			foreach(System.Collections.DictionaryEntry de in VContext.ControlValues)
			{
				if(de.Key.ToString().EndsWith("Grid1"))
				{
					theKey = de.Key.ToString();
					break;
				}
			}
			if(theKey != null)
			{
				GridState theGridState = this.GetControlValue(theKey) as GridState;

				if(theGridState != null && theGridState.SelectedRows.Count > 0)
				{

					notes = new System.Collections.ArrayList(theGridState.SelectedRows.Count);

					foreach(GridState.GridRow gr in theGridState.SelectedRows)
					{
						// for 'Assigned' check for 'Open' State (i.e. the "QA By" field is not populated)
						if(operation == "Assign")
						{
							// Selected rows that are not open are skipped without any message. If
							// none are left, the caller sees an empty list.
							if(gr.Cells[column].Value.ToString() == "")
							{
								foreach(GridState.GridCell gc in gr.Cells)
								{
									// The key is read from whichever cell is bound to
									// SoftwareChangeKey, so it does not depend on column order.
									// Int32.Parse throws on a non-integer value.
									if( gc.Column.ID != null && gc.Column.Bind.CompareTo("SoftwareChange.SoftwareChangeKey") == 0)
									{
										notes.Add(Int32.Parse(gc.Value.ToString()));
										break;
									}
								}
							}
						}
						// for 'Complete' check for 'Assigned' State (i.e. the "Assigned By" field is populated
						// but the Completed field is not populated)
						else if (operation == "Complete")
						{
							// A cell holding an unset DateTime holds DateTime.MinValue, compared in the
							// current culture's format.
							if( gr.Cells[column-1].Value.ToString() != "" && gr.Cells[column].Value.ToString() == DateTime.MinValue.ToString())
							{
								foreach(GridState.GridCell gc in gr.Cells)
								{
									if( gc.Column.ID != null && gc.Column.Bind.CompareTo("SoftwareChange.SoftwareChangeKey") == 0)
									{
										notes.Add(Int32.Parse(gc.Value.ToString()));
										break;
									}
								}
							}
						}
					}
				}
			}

			// Returns null when there is no grid or no selection. The callers treat null and an
			// empty list the same way.
			return notes;

		}


	}
}
