/*
 * Reads and changes the look of the webs in one SharePoint site collection: master pages, site
 * logo and theme. It also builds a tree of SPWebConfiguration objects that describes a web and
 * every web beneath it. One SPSite is opened lazily from the URL given at construction and is
 * shared by all calls until Dispose. Each public method opens its target SPWeb and then either
 * hands it to a private helper that sets values and saves, or finds its descendants by scanning
 * AllWebs and matching parent IDs. Every SPWeb a method opens is disposed before the method
 * returns, while the instance itself must be disposed to release the site.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.Constants;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract;

namespace EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation
{
    /// <summary>
    /// Holds the SPSite for its whole lifetime, so one instance is bound to one site collection and
    /// its owner is responsible for disposing it.
    /// </summary>
    public class WebsService : IWebsService, IDisposable
    {
        /// <summary>
        /// Null until CurrentSite is first read, which lets Dispose tell whether there is anything
        /// to release.
        /// </summary>
        SPSite siteField = null;

        /// <summary>
        /// Site collection URL, set once by the public constructor; CurrentSite opens the site from
        /// it.
        /// </summary>
        string urlField = null;

        /// <summary>
        /// Rejects both null and empty URLs with ArgumentNullException; the site is not opened
        /// here, so a URL that cannot be opened fails only on the first call that reads
        /// CurrentSite.
        /// </summary>
        public WebsService(string siteUrl)
            :this()
        {
            if (string.IsNullOrEmpty(siteUrl))
            {
                throw new ArgumentNullException("siteUrl");
            }

            this.urlField = siteUrl;
        }

        // This constructor has private visibility since a siteUrl is required on class instantiation.
        private WebsService() 
        { 
        
        }

        /// <summary>
        /// Opens the SPSite on the first read and returns that same instance afterwards, so every
        /// web this class opens comes from one site object.
        /// </summary>
        protected SPSite CurrentSite
        {
            get
            {
                if (siteField == null)
                {
                    siteField = new SPSite(urlField);
                }

                return siteField;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Releases only the shared site; webs are disposed by the methods that open them.
        /// </summary>
        public void Dispose()
        {
            if (siteField != null)
            {
                siteField.Dispose();
            }
        }

        #endregion

        #region IWebsService Members

        /// <summary>
        /// Opens the root web by ID and returns its configuration with all descendants attached;
        /// the web is disposed in finally whether the tree is built or an exception escapes.
        /// </summary>
        public SPWebConfiguration GetWebConfigurationById(Guid rootWebId)
        {
            SPWeb rootWeb = null;

            try
            {
                rootWeb = CurrentSite.AllWebs[rootWebId];

                return GetWebConfigurationInternal(rootWeb);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            { 
                if (rootWeb != null)
                {
                    rootWeb.Dispose();
                }
            }
        }

        /// <summary>
        /// Same path as the ID lookup, but the AllWebs indexer takes the web's name.
        /// </summary>
        public SPWebConfiguration GetWebConfigurationByName(string rootWebName)
        {
            SPWeb rootWeb = null;

            try
            {
                rootWeb = CurrentSite.AllWebs[rootWebName];

                return GetWebConfigurationInternal(rootWeb);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (rootWeb != null)
                {
                    rootWeb.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies the master page settings of the given web onto every web below it at any depth
        /// and saves each one; the source web itself is not changed.
        /// </summary>
        public void InheritMasterPageByWebId(Guid webId)
        {
            SPWeb rootWeb = null;

            try
            {
                // Try open target, would be the Web that is the source of infromation...
                rootWeb = CurrentSite.AllWebs[webId];

                // Retrieve the descendants of the master website.
                List<Guid> descendants = GetWebDescendants(rootWeb);

                foreach (Guid descendantId in descendants)
                {
                    // Descendants come back as IDs because the scan disposes each web it
                    // enumerates, so each one is opened again here and released by the using block
                    // after saving.
                    using (SPWeb descendant = CurrentSite.AllWebs[descendantId])
                    {
                        descendant.MasterUrl = rootWeb.MasterUrl;
                        descendant.CustomMasterUrl = rootWeb.CustomMasterUrl;

                        // The two URL assignments are only persisted by Update.
                        descendant.Update();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (rootWeb != null)
                {
                    rootWeb.Dispose();
                }
            }
        }

        /// <summary>
        /// Applies the given web's theme name to every descendant; each one goes through
        /// UpdateSiteThemeByWebId, which opens and disposes its own instance of that web.
        /// </summary>
        public void InheritSiteThemeByWebId(Guid webId)
        {
            SPWeb rootWeb = null;

            try
            {
                // Try open target, would be the Web that is the source of infromation...
                rootWeb = CurrentSite.AllWebs[webId];

                // Retrieve the descendants of the master website.
                List<Guid> descendants = GetWebDescendants(rootWeb);

                foreach (Guid descendantId in descendants)
                {
                    UpdateSiteThemeByWebId(descendantId, rootWeb.Theme);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally 
            {
                if(rootWeb != null)
                {
                    rootWeb.Dispose();
                }
            }
        }

        /// <summary>
        /// A null masterPage is rejected before any web is opened; the web opened by OpenWeb is
        /// owned here and disposed in finally.
        /// </summary>
        public void UpdateMasterPageByWebId(Guid webId, SPMasterPage masterPage)
        {
            if (masterPage == null)
            { 
                throw new ArgumentNullException("masterPage");
            }

            SPWeb web = null;

            try
            {
                web = CurrentSite.OpenWeb(webId);

                UpdateMasterPageInternal(web, masterPage);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (web != null)
                {
                    web.Dispose();
                }
            }
        }

        /// <summary>
        /// A null webLogo is rejected before any web is opened; the web is then opened, updated and
        /// disposed the same way as the master page path.
        /// </summary>
        public void UpdateSiteLogoByWebId(Guid webId, SPWebLogo webLogo)
        {
            if (webLogo == null)
            {
                throw new ArgumentNullException("webLogo");
            }

            SPWeb web = null;

            try
            {
                web = CurrentSite.OpenWeb(webId);

                UpdateSiteLogoInternal(web, webLogo);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (web != null)
                {
                    web.Dispose();
                }
            }
        }

        /// <summary>
        /// newTheme is not checked here and reaches ApplyTheme as given; InheritSiteThemeByWebId
        /// calls this once per descendant.
        /// </summary>
        public void UpdateSiteThemeByWebId(Guid webId, string newTheme)
        {
            SPWeb web = null;

            try
            {
                // Try open target, would be the Web that is the source of infromation...
                web = CurrentSite.AllWebs[webId];

                UpdateSiteThemeInternal(web, newTheme);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (web != null)
                {
                    web.Dispose();
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Attaches to currentWebConfig every web whose parent is that config's web, then recurses
        /// into each child, so the subtree is filled depth first. Every recursion rescans the whole
        /// collection. Example: for root R with children A and B, where A has child C, R's pass
        /// adds A, A's nested pass adds C, C's pass finds nothing, and R's pass then goes on and
        /// adds B.
        /// </summary>
        void BuildWebTree(SPWebCollection webs, ref SPWebConfiguration currentWebConfig)
        {
            foreach (SPWeb web in webs)
            {
                // ParentWeb is null for the site collection's top web, which therefore never
                // appears as a child.
                if (web.ParentWeb != null)
                {
                    if (currentWebConfig.Id == web.ParentWeb.ID)
                    {
                        SPWebConfiguration childWebConfiguration = FillWebConfiguration(web);
                        // Back reference, so a caller can walk up from any node to the root.
                        childWebConfiguration.ParentWeb = currentWebConfig;

                        currentWebConfig.Webs.Add(childWebConfiguration);

                        BuildWebTree(webs, ref childWebConfiguration);
                    }
                }

                // Every web produced by enumerating the collection is disposed here, whether or
                // not it matched.
                web.Dispose();
            }
        }

        /// <summary>
        /// Copies plain values from the web into a new SPWebConfiguration, so the result stays
        /// usable after the web is disposed; Key and Name both take web.Name.
        /// </summary>
        SPWebConfiguration FillWebConfiguration(SPWeb web)
        { 
            return new SPWebConfiguration
            {
                CustomMasterUrl = web.CustomMasterUrl,
                Id = web.ID,
                Key = web.Name,
                MasterUrl = web.MasterUrl,
                Name = web.Name,
                Theme = web.Theme,
                ThemeCssUrl = web.ThemeCssUrl,
                Title = web.Title,
                Url = web.Url,
                LogoUrl = web.SiteLogoUrl,
                LogoDescription = web.SiteLogoDescription
            };
        }

        /// <summary>
        /// Returns the IDs of all webs below rootWeb at any depth, rootWeb excluded, in depth-first
        /// order, with each direct child followed at once by its own descendants. For R → A → C and
        /// R → B, the result is A, C, B when A is enumerated before B.
        /// </summary>
        List<Guid> GetWebDescendants(SPWeb rootWeb)
        {
            SPWebCollection webs = CurrentSite.AllWebs;

            List<Guid> descendants = new List<Guid>();

            foreach (SPWeb web in webs)
            {
                if(web.ParentWeb != null)
                {
                    if (web.ParentWeb.ID == rootWeb.ID)
                {
                    descendants.Add(web.ID);
                    // The same collection and list are passed down, so nested calls append to one
                    // result.
                    GetWebDescendantsRecursive(webs, web.ID, ref descendants);
                }   
                }

                web.Dispose();
            }

            return descendants;
        }

        /// <summary>
        /// Appends each web whose parent has the given ID and recurses into it, rescanning the
        /// whole collection at every level as BuildWebTree does.
        /// </summary>
        void GetWebDescendantsRecursive(SPWebCollection webs, Guid parent, ref List<Guid> descendants)
        {
            foreach (SPWeb web in webs)
            {
                if(web.ParentWeb != null)
                {
                    if (parent == web.ParentWeb.ID)
                        {
                            descendants.Add(web.ID);
                            GetWebDescendantsRecursive(webs, web.ID, ref descendants);
                        }  
                }

                web.Dispose();
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null web, then fills the root's configuration and
        /// grows the tree beneath it from AllWebs.
        /// </summary>
        SPWebConfiguration GetWebConfigurationInternal(SPWeb rootWeb)
        {
            if (rootWeb == null)
            {
                throw new ArgumentNullException("rootWeb");
            }

            SPWebConfiguration rootWebConfig = null;

            try
            {
                rootWebConfig = FillWebConfiguration(rootWeb);        

                SPWebCollection webs = CurrentSite.AllWebs;

                BuildWebTree(webs, ref rootWebConfig);

                return rootWebConfig;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            { 
                // There is nothing we have to dispose...
            }
        }

        /// <summary>
        /// Sets both master page URLs from masterPage and saves them with one Update.
        /// </summary>
        void UpdateMasterPageInternal(SPWeb web, SPMasterPage masterPage)
        {
            try
            {
                web.MasterUrl = masterPage.MasterUrl;
                web.CustomMasterUrl = masterPage.CustomMasterUrl;

                web.Update();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            { 
                // There is nothing we have to dispose...
            }
        }

        /// <summary>
        /// Writes the logo description and URL from webLogo, then saves both with Update.
        /// </summary>
        void UpdateSiteLogoInternal(SPWeb web, SPWebLogo webLogo)
        {
            try
            {
                web.SiteLogoDescription = webLogo.Description;
                web.SiteLogoUrl = webLogo.Url;

                web.Update();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            { 
                // There is nothing we have to dispose...
            }
        }

        /// <summary>
        /// Unsafe updates are allowed only around ApplyTheme; the finally resets the flag even when
        /// ApplyTheme throws, so the web is not left allowing them.
        /// </summary>
        void UpdateSiteThemeInternal(SPWeb web, string theme)
        {
            try
            {
                web.AllowUnsafeUpdates = true;
                web.ApplyTheme(theme);
                web.AllowUnsafeUpdates = false;

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
              web.AllowUnsafeUpdates = false;
            }
        }

        #endregion
    }
}
