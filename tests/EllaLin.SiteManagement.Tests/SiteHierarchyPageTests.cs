/*
 * Drives the Site Hierarchy page over HTTP against the shared front end. The page must list the
 * sample webs and serve jQuery. Posting its form must copy the root web's settings to the checked
 * webs and redirect, and must change nothing when no web is checked. Post builds each postback
 * from a fresh GET, so view state and the other hidden fields are real. Results are read back
 * through WebsService over the same content file.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation;
using Xunit;

namespace EllaLin.SiteManagement.Tests
{
    /// <summary>
    /// The Site Hierarchy page over HTTP, on the front end's sample webs.
    /// </summary>
    [Collection("FrontEnd")]
    public class SiteHierarchyPageTests
    {
        private const string PageUrl = FrontEnd.Url + "/_layouts/EllaLin.SiteManagement/SiteHierarchy.aspx";
        /// <summary>
        /// Checks all three inherit boxes and names OkButton, so the postback raises the OK click.
        /// </summary>
        private const string InheritAll = "InheritThemeCheckBox=on&InheritMasterPageCheckBox=on&InheritLogoCheckBox=on&OkButton=OK";

        private readonly FrontEnd frontEnd;

        public SiteHierarchyPageTests(FrontEnd frontEnd)
        {
            this.frontEnd = frontEnd;
        }

        private static string Get(string url)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(url);
            }
        }

        /// <summary>
        /// Posts the page's form back with the tree's check boxes of the given webs checked.
        /// </summary>
        private static HttpWebResponse Post(params string[] checkedWebTitles)
        {
            string page = Get(PageUrl);
            // Copies every hidden input, such as __VIEWSTATE, escaping each value because view
            // state contains characters such as +, / and =. The pattern relies on the attribute
            // order name, id, value.
            string form = string.Join("&", Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\"")
                .Cast<Match>()
                .Select(field => field.Groups[1].Value + "=" + Uri.EscapeDataString(field.Groups[2].Value))
                .Concat(checkedWebTitles.Select(title => Regex.Match(page, "<input name=\"([^\"]+)\" type=\"checkbox\" /><a [^>]+>" + title + "</a>").Groups[1].Value + "=on"))
                .Concat(new[] { InheritAll }));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(PageUrl);
            request.Method = "POST";
            // The redirect is not followed, so the test can assert the 302 and its Location
            // header.
            request.AllowAutoRedirect = false;
            request.ContentType = "application/x-www-form-urlencoded";
            using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
            {
                writer.Write(form);
            }

            return (HttpWebResponse)request.GetResponse();
        }

        private SPWebConfiguration Read(string webName)
        {
            // The stub SPSite reads its content path from this variable, so this test process must
            // point it at the front end's copy too.
            Environment.SetEnvironmentVariable("SHAREPOINT_CONTENT", this.frontEnd.ContentPath);
            return new WebsService(FrontEnd.Url).GetWebConfigurationByName(webName);
        }

        [Fact]
        public void PageShowsTheWebTreeAndIncludesJQuery()
        {
            string page = Get(PageUrl);

            Assert.All(new[] { "EllaLin", "News", "Archive", "Team" }, title => Assert.Matches("type=\"checkbox\" /><a [^>]+>" + title + "</a>", page));
            // Each script src is HTML-decoded because an & in a web resource url is rendered as
            // &amp;. At least one script must be the jQuery library.
            Assert.Contains(Regex.Matches(page, "<script src=\"([^\"]+)\"").Cast<Match>(),
                script => Get(FrontEnd.Url + WebUtility.HtmlDecode(script.Groups[1].Value)).Contains("jQuery JavaScript Library"));
        }

        [Fact]
        public void OkAppliesTheRootSettingsToTheCheckedWebsAndRedirects()
        {
            using (HttpWebResponse response = Post("News"))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.Equal(FrontEnd.Url + "/_layouts/settings.aspx", response.Headers[HttpResponseHeader.Location]);
            }

            SPWebConfiguration root = this.Read(string.Empty);
            SPWebConfiguration news = this.Read("news");
            Assert.Equal(new[] { root.Theme, root.MasterUrl, root.CustomMasterUrl, root.LogoUrl, root.LogoDescription },
                new[] { news.Theme, news.MasterUrl, news.CustomMasterUrl, news.LogoUrl, news.LogoDescription });
            // Archive is not checked, so its theme must stay as it was even though its parent News
            // changed.
            Assert.Equal("Vantage", this.Read("news/archive").Theme);
            // Team is not checked, so it keeps its own logo.
            Assert.Equal("/_layouts/images/team.png", this.Read("team").LogoUrl);
        }

        [Fact]
        public void OkWithNoWebCheckedChangesNothing()
        {
            // The front end and its content are shared, so the test compares the file before and
            // after the post instead of against fixed content.
            string content = File.ReadAllText(this.frontEnd.ContentPath);

            using (HttpWebResponse response = Post())
            {
                // A 200 rather than a 302 means the page came back without redirecting.
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            }

            Assert.Equal(content, File.ReadAllText(this.frontEnd.ContentPath));
        }
    }
}
