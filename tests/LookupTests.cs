/*
 * Drives the software change lookup through one Browser session per test: each test creates
 * changes whose release starts with its own random prefix, searches by that prefix, then ticks
 * grid rows and clicks Assign To or Complete. The Browser always acts on the page the previous
 * call left behind, so the order of calls is what moves a test between the create page, the
 * viewer, the lookup and the assign or complete forms. Grid rows are read by column index, with
 * the key first.
 */
using System;
using System.Linq;
using Xunit;

namespace BRABERO.Tests
{
	/// <summary>Jobs 4 to 6: find, assign, complete.</summary>
	public class LookupTests
	{
		/// <summary>
		/// DateTime.MinValue in en-US general format; the grid shows it in the completion date
		/// column of a change that was never completed.
		/// </summary>
		private const string Unset = "1/1/0001 12:00:00 AM";
		private readonly Browser m_Browser = new Browser();
		/// <summary>
		/// The random eight hex digits keep searches by prefix from matching changes of other tests
		/// or runs; "L" also keeps these apart from the "T" releases of SoftwareChangeTests.
		/// </summary>
		private readonly string m_Release = "L" + Guid.NewGuid().ToString("N").Substring(0, 8);

		[Fact]
		public void SearchListsTheChangesMatchingTheCriterion()
		{
			string first = m_Browser.Create("PF", m_Release + ".1", "EBAssignedTo", "bob");
			string second = m_Browser.Create("PF", m_Release + ".2");
			// "X" + release contains the prefix but does not start with it, so the search must
			// leave it out.
			m_Browser.Create("PF", "X" + m_Release);

			var rows = m_Browser.Search(m_Release);
			Assert.Equal(new[] { first, second }, rows.Select(r => r[0]));
			// Columns: key, family, release, initiator (the default user "jsmith"), assigned to,
			// then blank fields, QA person at 9 and completion date at 10.
			Assert.Equal(new[] { first, "PF", m_Release + ".1", "jsmith", "bob", "", "", "", "", "", Unset }, rows[0]);
		}

		[Fact]
		public void FiltersListOpenUnassignedAndAssignedChanges()
		{
			string open = m_Browser.Create("PF", m_Release + ".open");
			string assigned = m_Browser.Create("PF", m_Release + ".assigned");
			// Create leaves the browser on the post-submit page of the second change; setting an
			// assigned date and QA person there makes it count as assigned.
			m_Browser.Post("btnView", "View").Post("EBAssignedDateTime", "1/5/2027", "EBQABy", "quinn", "button1", "Save");

			// The search only loads the lookup page; the filter posts below ignore the release
			// text.
			m_Browser.Search("no such release");
			// Only hidden inputs are carried over between posts, so a checkbox is on only while
			// its name is sent; the next post sends just cbAssigned.
			var keys = m_Browser.Post(Browser.Lookup + "cbOpenUnassigned", "on", Browser.Lookup + "button1", "Search").Rows().Select(r => r[0]).ToList();
			Assert.Contains(open, keys);
			Assert.DoesNotContain(assigned, keys);

			keys = m_Browser.Post(Browser.Lookup + "cbAssigned", "on", Browser.Lookup + "button1", "Search").Rows().Select(r => r[0]).ToList();
			Assert.Contains(assigned, keys);
			Assert.DoesNotContain(open, keys);
		}

		[Fact]
		public void CheckingOneBoxClearsTheOther()
		{
			m_Browser.Start("SoftwareChangeLookupApplet");
			// __EVENTTARGET names the box whose postback is simulated; both boxes are then posted
			// as on, and the target decides which one stays checked.
			m_Browser.Post(Browser.Lookup + "cbOpenUnassigned", "on", "__EVENTTARGET", Browser.Lookup + "cbOpenUnassigned");
			Assert.True(m_Browser.IsChecked("SoftwareChangeLookup_cbOpenUnassigned"));

			m_Browser.Post(Browser.Lookup + "cbOpenUnassigned", "on", Browser.Lookup + "cbAssigned", "on", "__EVENTTARGET", Browser.Lookup + "cbAssigned");
			Assert.True(m_Browser.IsChecked("SoftwareChangeLookup_cbAssigned"));
			Assert.False(m_Browser.IsChecked("SoftwareChangeLookup_cbOpenUnassigned"));

			m_Browser.Post(Browser.Lookup + "cbOpenUnassigned", "on", Browser.Lookup + "cbAssigned", "on", "__EVENTTARGET", Browser.Lookup + "cbOpenUnassigned");
			Assert.False(m_Browser.IsChecked("SoftwareChangeLookup_cbAssigned"));
			Assert.True(m_Browser.IsChecked("SoftwareChangeLookup_cbOpenUnassigned"));
		}

		[Fact]
		public void AssignGivesEachSelectedChangeTheQAPerson()
		{
			string[] keys = CreateTwoAndAssign();
			string first = keys[0], second = keys[1];
			Assert.Contains("SoftwareChangeAssignTo.aspx", m_Browser.Url.AbsolutePath);

			m_Browser.Post("ebAssignTo", "quinn", "button1", "Save");
			Assert.EndsWith("Search.axd", m_Browser.Url.AbsolutePath);
			Assert.Contains("Software change " + first + " was assigned. Software change " + second + " was assigned.", m_Browser.Text);
			Assert.All(m_Browser.Search(m_Release), row => Assert.Equal("quinn", row[9]));
		}

		[Fact]
		public void AssignWithoutAnOpenChangeSelectedShowsNote()
		{
			string key = m_Browser.Create("PF", m_Release, "EBAssignedTo", "bob");
			m_Browser.Post("btnView", "View").Post("EBQABy", "quinn", "button1", "Save");
			m_Browser.Search(m_Release);

			// Once with a change that already has a QA person and once with nothing ticked; both
			// must stay on the lookup with the note.
			foreach (string[] selected in new[] { new[] { key }, new string[0] })
			{
				m_Browser.Select("mnuAssign", selected);
				Assert.EndsWith("Search.axd", m_Browser.Url.AbsolutePath);
				Assert.Contains("Select one or more open software changes", m_Browser.Text);
			}
		}

		[Fact]
		public void CompleteSetsTheQADateOfEachSelectedChange()
		{
			string[] keys = CreateTwoAndAssign();
			string first = keys[0], second = keys[1];
			m_Browser.Post("ebAssignTo", "quinn", "button1", "Save");
			m_Browser.Search(m_Release);
			m_Browser.Select("mnuComplete", first, second);
			Assert.Contains("SoftwareChangeCompletedOn.aspx", m_Browser.Url.AbsolutePath);
			// The form proposes the current time; Duration allows the server clock to be ahead or
			// behind.
			Assert.True((DateTime.Now - DateTime.Parse(m_Browser.Value("ebCompletedOn"))).Duration() < TimeSpan.FromMinutes(5));

			m_Browser.Post("ebCompletedOn", "2/3/2027 4:05:06 PM", "btnSave", "Save");
			Assert.EndsWith("Search.axd", m_Browser.Url.AbsolutePath);
			Assert.Contains("Software change " + first + " was completed. Software change " + second + " was completed.", m_Browser.Text);
			// Column 10 is the completion date.
			Assert.All(m_Browser.Search(m_Release), row => Assert.Equal("2/3/2027 4:05:06 PM", row[10]));
		}

		[Fact]
		public void CompleteWithoutAnAssignedChangeSelectedShowsNote()
		{
			// Never assigned, so Complete has nothing it accepts.
			string key = m_Browser.Create("PF", m_Release);
			m_Browser.Search(m_Release);
			m_Browser.Select("mnuComplete", key);

			Assert.EndsWith("Search.axd", m_Browser.Url.AbsolutePath);
			Assert.Contains("Select one or more assigned software changes", m_Browser.Text);
		}

		/// <summary>Creates two open changes, searches them and clicks Assign To on both; returns their keys.</summary>
		private string[] CreateTwoAndAssign()
		{
			// Both releases start with m_Release, so the search lists exactly these two.
			string[] keys = { m_Browser.Create("PF", m_Release + ".1"), m_Browser.Create("PF", m_Release + ".2") };
			m_Browser.Search(m_Release);
			m_Browser.Select("mnuAssign", keys);
			return keys;
		}
	}
}
