/*
 * Manages the appearance of webs in one SharePoint site collection. It reads a web and its whole
 * subtree into linked SPWebConfiguration objects, and it writes master pages, logos and themes
 * either to a single web or from one web down to all webs beneath it. A single SPSite, opened
 * lazily from the constructor's URL, serves all calls until Dispose releases it. Public methods
 * open their target SPWeb, pass it to a private helper or to a descendant scan over AllWebs that
 * matches parent IDs, and dispose it in a finally block. Owners must dispose the instance to free
 * the site.
 */
#region Using

using Microsoft.SharePoint;
using System;
using System.Collections.Generic;
using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract;

#endregion Using

namespace EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation
{
    /// <summary>
    /// An instance is tied to one site URL for its whole lifetime.
    /// </summary>
    public class WebsService : IWebsService, IDisposable
    {
        #region Properties & Fields

        /// <summary>
        /// SPSite corrente.
        /// </summary>
        private SPSite siteField;

        /// <summary>
        /// Url del sito
        /// </summary>
        private string urlField;

        /// <summary>
        /// SPSite corrente.
        /// </summary>
        protected SPSite CurrentSite
        {
            // Opens the site lazily on the first read and caches it; later reads return the same
            // object.
            get
            {
                if (siteField == null)
                {
                    siteField = new SPSite(urlField);
                }

                return siteField;
            }
        }

        #endregion Properties & Fields

        /// <summary>
        /// A null or empty siteUrl throws ArgumentNullException; nothing is opened until
        /// CurrentSite is first read.
        /// </summary>
        public WebsService(string siteUrl)
            : this()
        {
            if (string.IsNullOrEmpty(siteUrl))
            {
                throw new ArgumentNullException("siteUrl");
            }

            urlField = siteUrl;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the cached site only if one was opened; webs are released by the methods that
        /// open them.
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
        /// Looks up the root web by ID, builds its configuration tree, and disposes the web in
        /// finally on both success and failure.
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
        /// Name-based counterpart of the ID lookup: the AllWebs indexer takes the web's name.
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

        public SPWebConfiguration GetWebConfigurationByUrl(string rootWebUrl)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Propagates the master page settings of the web with webId to every web below it; that
        /// web keeps its own values.
        /// </summary>
        public void InheritMasterPageByWebId(Guid webId)
        {
            SPWeb rootWeb = null;

            try
            {
                rootWeb = CurrentSite.AllWebs[webId];
                List<Guid> descendants = GetWebDescendants(rootWeb);

                // The scan returns only IDs because it disposes every web it enumerates, so each
                // descendant is opened again here and released by the using block.
                foreach (Guid descendant in descendants)
                {
                    using (SPWeb web = CurrentSite.AllWebs[descendant])
                    {
                        web.MasterUrl = rootWeb.MasterUrl;
                        web.CustomMasterUrl = rootWeb.CustomMasterUrl;
                        // Update persists both URL assignments before the web is disposed.
                        web.Update();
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
        /// Propagates the web's theme to every descendant through UpdateSiteThemeByWebId, which
        /// opens, themes and disposes each web in turn.
        /// </summary>
        public void InheritSiteThemeByWebId(Guid webId)
        {
            SPWeb rootWeb = null;

            try
            {
                rootWeb = CurrentSite.AllWebs[webId];
                List<Guid> descendants = GetWebDescendants(rootWeb);

                foreach (Guid descendant in descendants)
                {
                    UpdateSiteThemeByWebId(descendant, rootWeb.Theme);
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
        /// ArgumentNullException for a null masterPage is thrown before any web is opened.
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
                // The web returned by OpenWeb is owned by this method, hence the dispose in
                // finally.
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
        /// A null webLogo is rejected first; otherwise the web is opened, updated and disposed the
        /// same way as the master page path.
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
        /// Opens the web through AllWebs and applies newTheme without checking it;
        /// InheritSiteThemeByWebId calls this once per descendant.
        /// </summary>
        public void UpdateSiteThemeByWebId(Guid webId, string newTheme)
        {
            SPWeb web = null;

            try
            {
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

        #endregion IWebsService Members

        #region Privates

        /// <summary>
        /// Metodo ricorsivo per la costruzione dell'albero di navigazione.
        /// </summary>
        /// <param name="webs"></param>
        /// <param name="currentWebConfig"></param>
        private void BuildWebTree(SPWebCollection webs, ref SPWebConfiguration currentWebConfig)
        {
            // For every web whose parent ID equals currentWebConfig.Id, adds a filled child linked
            // back to its parent and recurses into it, so the subtree is built depth first. Each
            // recursion rescans the whole collection: for root R with children A and B, where A
            // has child C, R's scan adds A, A's scan adds C, C's scan adds nothing, and R's scan
            // then adds B.
            foreach (SPWeb web in webs)
            {
                // The site collection's top web has a null ParentWeb and is skipped.
                if (web.ParentWeb != null)
                {
                    if (currentWebConfig.Id == web.ParentWeb.ID)
                    {
                        SPWebConfiguration childWebConfig = FillWebConfiguration(web);
                        childWebConfig.ParentWeb = currentWebConfig;

                        // Relies on SPWebConfiguration providing a non-null Webs list.
                        currentWebConfig.Webs.Add(childWebConfig);

                        BuildWebTree(webs, ref childWebConfig);
                    }
                }

                // Each enumerated web is disposed, matched or not, once its subtree is done.
                web.Dispose();
            }
        }

        /// <summary>
        /// Riempie un oggetto SPWebConfiguration con i campi di SPWeb.
        /// </summary>
        /// <returns></returns>
        private SPWebConfiguration FillWebConfiguration(SPWeb web)
        {
            // Copies only value data such as IDs, names, URLs and theme, so the configuration
            // outlives the SPWeb; Key and Name both hold the web's Name.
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
        /// Ritorna la lista degli ID delle sottoweb di un'SPWeb.
        /// </summary>
        /// <param name="rootWeb"></param>
        /// <returns></returns>
        private List<Guid> GetWebDescendants(SPWeb rootWeb)
        {
            // Every web in the site is scanned; only those under rootWeb end up in the list.
            SPWebCollection allWebs = CurrentSite.AllWebs;
            List<Guid> descendants = new List<Guid>();

            // Collects IDs in depth-first order with rootWeb excluded: for R with children A
            // (which has child C) and B, the list is A, C, B if A is enumerated before B.
            foreach (SPWeb web in allWebs)
            {
                if (web.ParentWeb != null)
                {
                    if (web.ParentWeb.ID == rootWeb.ID)
                    {
                        descendants.Add(web.ID);
                        // The list is shared by reference, so each nested call appends to the same
                        // result.
                        GetWebDescendantsRecursive(allWebs, web.ID, ref descendants);
                    }
                }

                web.Dispose();
            }

            return descendants;
        }

        private void GetWebDescendantsRecursive(SPWebCollection webs, Guid parent, ref List<Guid> descendants)
        {
            // Adds each web whose parent has the given ID and descends into it; like BuildWebTree,
            // it rescans the whole collection at every level.
            foreach (SPWeb web in webs)
            {
                if (web.ParentWeb != null)
                {
                    if (parent == web.ParentWeb.ID)
                    {
                        descendants.Add(web.ID);
                        GetWebDescendantsRecursive(webs, web.ID, ref descendants);
                    }
                }

                // Enumerated webs are disposed whether or not they matched.
                web.Dispose();
            }
        }

        /// <summary>
        /// Ritorna la configurazione delle webs.
        /// </summary>
        /// <returns></returns>
        private SPWebConfiguration GetWebConfigurationInternal(SPWeb rootWeb)
        {
            // A null web cannot serve as the root of a tree, so it is rejected with
            // ArgumentNullException.
            if (rootWeb == null)
            {
                throw new ArgumentNullException("rootWeb");
            }

            SPWebConfiguration rootWebConfig = null;

            try
            {
                // setto le passate prime proprietà delaroot web
                rootWebConfig = FillWebConfiguration(rootWeb);

                // recupero tutte le webs
                SPWebCollection webs = CurrentSite.AllWebs;

                // costruisco il tree
                BuildWebTree(webs, ref rootWebConfig);

                // The returned tree holds only copied values, so it stays valid after the caller
                // disposes rootWeb.
                return rootWebConfig;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Metodo lato server per l'aggiornamento della pagina master di un sito.
        /// </summary>
        /// <param name="web">The web.</param>
        /// <param name="masterPage">The master page.</param>
        private void UpdateMasterPageInternal(SPWeb web, SPMasterPage masterPage)
        {
            try
            {
                // Both URLs are taken from masterPage as given and saved together by Update.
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
            }
        }

        private void UpdateSiteLogoInternal(SPWeb web, SPWebLogo webLogo)
        {
            try
            {
                // The description and URL are both set before a single Update saves them.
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
            }
        }

        private void UpdateSiteThemeInternal(SPWeb web, string theme)
        {
            try
            {
                // Unsafe updates are allowed only around ApplyTheme and are turned off as soon as
                // it returns.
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
                // Runs even when ApplyTheme throws, so the flag is always set back to false.
                web.AllowUnsafeUpdates = false;
            }
        }
        #endregion Privates

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WebsService"/> class.
        /// </summary>
        private WebsService()
        {
        }

        #endregion Constructors
    }
}
