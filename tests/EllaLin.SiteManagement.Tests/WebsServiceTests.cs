/*
 * Exercises WebsService, SiteManagementServices and SiteHierarchyModel against an XML content file
 * whose path is passed through the SHAREPOINT_CONTENT environment variable. Before every test, the
 * constructor copies content.xml from the output directory to a new temporary file, so writes made
 * by one test never reach another. The variable is shared by the whole process, so test
 * parallelization is switched off for the assembly. Every read goes through a new WebsService.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation;
using EllaLin.SiteManagement.ServiceModel.Client;
using EllaLin.SiteManagement.UI.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EllaLin.SiteManagement.Tests
{
    /// <summary>
    /// WebsService, SiteManagementServices and the model on a copy of the stand-in front end's sample content (root, news, news/archive, team).
    /// </summary>
    public class WebsServiceTests
    {
        private const string SiteUrl = "http://localhost";

        public WebsServiceTests()
        {
            string contentPath = Path.GetTempFileName();
            // GetTempFileName creates an empty file, so the copy must overwrite it.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "content.xml"), contentPath, true);
            Environment.SetEnvironmentVariable("SHAREPOINT_CONTENT", contentPath);
        }

        /// <summary>
        /// Web names are relative to the site: an empty string is the root and "news/archive" is a
        /// nested web.
        /// </summary>
        private static SPWebConfiguration Read(string webName)
        {
            return new WebsService(SiteUrl).GetWebConfigurationByName(webName);
        }

        [Fact]
        public void GetWebConfigurationReturnsTheWebTree()
        {
            SPWebConfiguration root = new SiteManagementServices(SiteUrl).GetWebConfiguration(string.Empty);
            // Index 0 is news, as the order assertion on the next line confirms.
            SPWebConfiguration news = root.Webs[0];

            Assert.Equal(new[] { "news", "team" }, root.Webs.Select(web => web.Name));
            Assert.Null(root.ParentWeb);
            // ParentWeb links must be the same object instances as the nodes in the tree, not
            // equal copies.
            Assert.Same(root, news.ParentWeb);
            Assert.Same(news, news.Webs.Single().ParentWeb);
            Assert.Equal("http://localhost/news/archive", news.Webs[0].Url);

            SPWebConfiguration newsById = new WebsService(SiteUrl).GetWebConfigurationById(news.Id);
            Assert.Equal("Bittersweet", newsById.Theme);
            Assert.Equal("archive", newsById.Webs.Single().Name);
            // Lookup by URL is unsupported even for a URL this same tree returned.
            Assert.Throws<NotSupportedException>(() => new WebsService(SiteUrl).GetWebConfigurationByUrl(news.Url));
        }

        [Fact]
        public void ModelUpdatesOnlyTheChosenWebs()
        {
            List<Guid> webIds = new List<Guid> { Read("news").Id };
            SiteHierarchyModel model = new SiteHierarchyModel(SiteUrl);

            // Only news is in the id list, so every update must leave archive and team as they
            // were, which the asserts below check.
            model.UpdateWebsMasterPage(webIds, new SPMasterPage { MasterUrl = "/m.master", CustomMasterUrl = "/c.master" });
            model.UpdateWebsLogo(webIds, new SPWebLogo { Url = "/logo.png", Description = "Logo" });
            model.UpdateWebsTheme(webIds, "Vintage");

            SPWebConfiguration news = Read("news");
            Assert.Equal(new[] { "/m.master", "/c.master", "/logo.png", "Logo", "Vintage" },
                new[] { news.MasterUrl, news.CustomMasterUrl, news.LogoUrl, news.LogoDescription, news.Theme });
            // Archive keeps its original master, which shows that an update does not cascade to
            // child webs.
            Assert.Equal("/_catalogs/masterpage/minimal.master", Read("news/archive").MasterUrl);
            Assert.Equal("Classic", Read("team").Theme);
        }

        [Fact]
        public void UpdateRefusesANullMasterPageOrLogo()
        {
            WebsService webs = new WebsService(SiteUrl);
            Guid teamId = Read("team").Id;

            Assert.Throws<ArgumentNullException>(() => webs.UpdateMasterPageByWebId(teamId, null));
            Assert.Throws<ArgumentNullException>(() => webs.UpdateSiteLogoByWebId(teamId, null));
        }

        [Fact]
        public void UpdateAndInheritReportAFailure()
        {
            WebsService webs = new WebsService(SiteUrl);
            Guid teamId = webs.GetWebConfigurationByName("team").Id;
            List<Guid> unknownWebIds = new List<Guid> { Guid.NewGuid() };

            // An id that is not in the content raises FileNotFoundException from the model as well
            // as from both inherit calls.
            Assert.Throws<FileNotFoundException>(() => new SiteHierarchyModel(SiteUrl).UpdateWebsTheme(unknownWebIds, "Vintage"));
            Assert.Throws<FileNotFoundException>(() => webs.InheritMasterPageByWebId(unknownWebIds[0]));
            Assert.Throws<FileNotFoundException>(() => webs.InheritSiteThemeByWebId(unknownWebIds[0]));

            // The content file can't be written: applying the theme fails.
            Environment.SetEnvironmentVariable("SHAREPOINT_CONTENT", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "content.xml"));
            // ThrowsAny accepts any IOException subtype, such as the one raised because the random
            // parent directory does not exist.
            Assert.ThrowsAny<IOException>(() => webs.UpdateSiteThemeByWebId(teamId, "Vintage"));

            // A service that never opened the site has nothing to dispose.
            new WebsService(SiteUrl).Dispose();
        }

        [Fact]
        public void InheritReachesEveryDescendantAndNothingElse()
        {
            WebsService webs = new WebsService(SiteUrl);
            SPWebConfiguration root = Read(string.Empty);

            // Inheriting on news pushes news's theme, Bittersweet, down to archive and leaves root
            // and team alone. Inheriting on root copies root's master pages to every descendant.
            webs.InheritSiteThemeByWebId(Read("news").Id);
            webs.InheritMasterPageByWebId(root.Id);

            // Traced: root stays Azure, news keeps Bittersweet, archive now has Bittersweet, and
            // team, outside news's subtree, stays Classic.
            Assert.Equal(new[] { "Azure", "Bittersweet", "Bittersweet", "Classic" },
                new[] { string.Empty, "news", "news/archive", "team" }.Select(name => Read(name).Theme));
            // The root was read before the inherit calls, so its original master URLs are the
            // expected values.
            Assert.All(new[] { "news", "news/archive", "team" }.Select(Read),
                web => Assert.Equal(new[] { root.MasterUrl, root.CustomMasterUrl }, new[] { web.MasterUrl, web.CustomMasterUrl }));
        }
    }
}
