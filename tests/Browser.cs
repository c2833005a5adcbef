using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace BRABERO.Tests
{
	/// <summary>One user's session against the site that test.sh started (SITE_URL): keeps the
	/// session cookie, follows redirects and posts the current page's form with its hidden fields.</summary>
	public class Browser
	{
		public const string Lookup = "SoftwareChangeLookup$";
		private static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8180/");
		private readonly HttpClient m_Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

		public string Html { get; private set; }
		public Uri Url { get; private set; }

		/// <summary>The page text without tags, entities decoded.</summary>
		public string Text { get { return WebUtility.HtmlDecode(Regex.Replace(Html, "<[^>]+>", " ")); } }

		public Browser Start(string applet) { return Load(m_Client.GetAsync(new Uri(Site, "Applet.axd?name=Welririx.BRABERO." + applet)).Result); }

		public Browser Post(params string[] namesAndValues)
		{
			var fields = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
				.Where(m => !namesAndValues.Contains(m.Groups[1].Value))
				.Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
			for (int i = 0; i < namesAndValues.Length; i += 2)
				fields.Add(new KeyValuePair<string, string>(namesAndValues[i], namesAndValues[i + 1]));
			string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
			return Load(m_Client.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(fields)).Result);
		}

		/// <summary>The value of the text box or the text of the element with that id; null when absent.</summary>
		public string Value(string id)
		{
			Match input = Regex.Match(Html, "<input [^>]*id=\"" + id + "\"[^>]*>");
			if (input.Success)
				return WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
			Match element = Regex.Match(Html, "id=\"" + id + "\"[^>]*>([^<]*)<");
			return element.Success ? WebUtility.HtmlDecode(element.Groups[1].Value).Trim() : null;
		}

		public bool IsChecked(string id) { return Regex.IsMatch(Html, "<input id=\"" + id + "\"[^>]*checked"); }

		/// <summary>The cells of the lookup grid, one array a row.</summary>
		public List<string[]> Rows()
		{
			string table = Regex.Match(Html, "<table id=\"SoftwareChangeLookup_Grid1\".*?</table>", RegexOptions.Singleline).Value;
			return Regex.Matches(table, "<tr><td><input.*?</tr>")
				.Select(row => Regex.Matches(row.Value, "<td>([^<]*)</td>").Select(c => WebUtility.HtmlDecode(c.Groups[1].Value)).ToArray()).ToList();
		}

		/// <summary>Creates a software change through the create page and returns its key.</summary>
		public string Create(string productFamily, string release, params string[] more)
		{
			Start("SoftwareChangeApplet").Post(new[] { "EBProductFamily", productFamily, "EBRelease", release, "btnSave", "Save" }.Concat(more).ToArray());
			return Value("lbSoftwareChangeNo");
		}

		/// <summary>Opens the lookup and searches the changes whose release starts with the prefix.</summary>
		public List<string[]> Search(string releasePrefix)
		{
			if (Url == null || !Url.AbsolutePath.EndsWith("Search.axd"))
				Start("SoftwareChangeLookupApplet");
			return Post(Lookup + "EBRelease", releasePrefix, Lookup + "button1", "Search").Rows();
		}

		/// <summary>Ticks the grid rows of these keys and clicks the menu command.</summary>
		public Browser Select(string menu, params string[] keys)
		{
			var fields = Rows().Select((row, index) => new { row, index }).Where(r => keys.Contains(r.row[0]))
				.SelectMany(r => new[] { Lookup + "Grid1", r.index.ToString() }).ToList();
			fields.AddRange(new[] { Lookup + menu, "x" });
			return Post(fields.ToArray());
		}

		private Browser Load(HttpResponseMessage response)
		{
			Html = response.Content.ReadAsStringAsync().Result;
			Url = response.RequestMessage.RequestUri;
			if (!response.IsSuccessStatusCode)
				throw new Exception(response.StatusCode + " at " + Url + ": " + Html);
			return this;
		}
	}
}
