/*
 * Tests the create page, its post-submit page and the viewer, each test in its own Browser session
 * with a random "T" release. Stored data is checked afterwards through a second Browser, which has
 * its own cookies, or through the lookup search.
 */
using System;
using Xunit;

namespace BRABERO.Tests
{
	/// <summary>Jobs 1 to 3: create, start another, view and edit.</summary>
	public class SoftwareChangeTests
	{
		private readonly Browser m_Browser = new Browser();
		private readonly string m_Release = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);

		[Fact]
		public void CreateShowsNewKeyMessageAndEncodedSummary()
		{
			m_Browser.Start("SoftwareChangeApplet");
			// The create form proposes "jsmith" as initiator.
			Assert.Equal("jsmith", m_Browser.Value("EBInitiatedBy"));
			// The family holds & and < so the summary below shows whether it is HTML-encoded.
			m_Browser.Post("EBProductFamily", "R&D <1>", "EBRelease", m_Release, "EBExpectedReleaseDateTime", "12/24/2026",
				"EBAssignedTo", "bob", "HTMLCSoftwareChangeDescription", "first", "btnSave", "Save");

			Assert.Contains("PostSubmitSC.aspx", m_Browser.Url.AbsolutePath);
			Assert.Matches("^[0-9]+$", m_Browser.Value("lbSoftwareChangeNo"));
			Assert.Equal("was successfully created.", m_Browser.Value("lbMessage"));
			// Checked in Html rather than Text, since Text decodes the entities again.
			Assert.Contains("<B>ProductFamily:  </B> R&amp;D &lt;1&gt;<BR><B>SoftwareChangeBy:  </B> jsmith<BR>", m_Browser.Html);
			// A separate session creates another change; its key must differ from this one.
			Assert.NotEqual(m_Browser.Value("lbSoftwareChangeNo"), new Browser().Create("PF", m_Release));
		}

		[Fact]
		public void CreateWithoutProductFamilyIsRefused()
		{
			// A family of only a space is refused like an empty one.
			m_Browser.Start("SoftwareChangeApplet").Post("EBProductFamily", " ", "EBRelease", m_Release, "btnSave", "Save");

			Assert.Contains("CreateSoftwareChange.aspx", m_Browser.Url.AbsolutePath);
			Assert.Contains("Product Family is required.", m_Browser.Text);
			// The search proves nothing was stored under this release.
			Assert.Empty(m_Browser.Search(m_Release));
		}

		[Fact]
		public void NewGivesBlankFormOnNewComponent()
		{
			string first = m_Browser.Create("PF", m_Release, "EBInitiatedBy", "someone", "EBExpectedReleaseDateTime", "1/2/2027");
			m_Browser.Post("btnNew", "New");

			Assert.Contains("CreateSoftwareChange.aspx", m_Browser.Url.AbsolutePath);
			Assert.Equal("", m_Browser.Value("EBProductFamily"));
			Assert.Equal("", m_Browser.Value("EBRelease"));
			Assert.Equal("", m_Browser.Value("EBExpectedReleaseDateTime"));
			// New resets the initiator to the default user instead of keeping "someone".
			Assert.Equal("jsmith", m_Browser.Value("EBInitiatedBy"));
			m_Browser.Post("EBProductFamily", "PF2", "EBRelease", m_Release + "b", "btnSave", "Save");
			Assert.NotEqual(first, m_Browser.Value("lbSoftwareChangeNo"));
			// Both m_Release and m_Release + "b" start with the prefix, so both changes are found.
			Assert.Equal(2, m_Browser.Search(m_Release).Count);
		}

		[Fact]
		public void ViewerShowsEditsAndSavesChange()
		{
			string key = m_Browser.Create("PF", m_Release, "EBAssignedTo", "bob", "HTMLCSoftwareChangeDescription", "the text");
			m_Browser.Post("btnView", "View");

			Assert.Contains("SoftwareChangeView.aspx", m_Browser.Url.AbsolutePath);
			Assert.Equal(key, m_Browser.Value("EBSoftwareChangeKey"));
			Assert.Equal("bob", m_Browser.Value("EBAssignedTo"));
			// The description entered on the create page shows up in the viewer's HTMLComments2
			// field.
			Assert.Equal("the text", m_Browser.Value("HTMLComments2"));
			// The server sets the initiated date itself; only its year is compared.
			Assert.Equal(DateTime.Now.Year, DateTime.Parse(m_Browser.Value("EBInitiatedDateTime")).Year);
			m_Browser.Post("EBRelease", m_Release + "x", "EBAssignedDateTime", "3/4/2027", "EBDesignedBy", "dan", "EBQABy", "quinn", "button1", "Save");
			Assert.Contains("The record was updated.", m_Browser.Text);

			m_Browser.Post("button2", "Close");
			Assert.Contains("PostSubmitSC.aspx", m_Browser.Url.AbsolutePath);
			Assert.Equal(key, m_Browser.Value("lbSoftwareChangeNo"));
			m_Browser.Post("btnView", "View");
			Assert.Equal(m_Release + "x", m_Browser.Value("EBRelease"));
			// A date entered without a time is stored at midnight.
			Assert.Equal("3/4/2027 12:00:00 AM", m_Browser.Value("EBAssignedDateTime"));
			Assert.Equal("dan", m_Browser.Value("EBDesignedBy"));
			Assert.Equal("quinn", m_Browser.Value("EBQABy"));
		}

		[Fact]
		public void ViewerRefusesTextThatIsNoDate()
		{
			m_Browser.Create("PF", m_Release);
			m_Browser.Post("btnView", "View").Post("EBRelease", m_Release + "x", "EBAssignedDateTime", "soon", "button1", "Save");

			Assert.Contains("Assigned Date is not valid", m_Browser.Text);
			Assert.DoesNotContain("The record was updated.", m_Browser.Text);
			// A fresh session finds one change whose release (column 2) is still the original, so
			// the refused save wrote nothing.
			Assert.Equal(m_Release, Assert.Single(new Browser().Search(m_Release))[2]);
		}
	}
}
