using System;

namespace EllaLin.SiteManagement.ServiceModel.Client
{
    using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract;
    using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation;
    using EllaLin.Platform.SharePoint.BusinessEntities;

    public class SiteManagementServices : IDisposable
    {
        private string siteUrl = null;
        private IWebsService websServiceField = null;
        
        public SiteManagementServices()
        {
            this.siteUrl = "http://localhost";
        }

        public SiteManagementServices(string siteUrl)
        {
            if (string.IsNullOrEmpty(siteUrl))
            {
                throw new ArgumentNullException("siteUrl");
            }
            this.siteUrl = siteUrl;
        }

        #region WCF-Services

        private IWebsService Webs
        {
            get
            {
                if (websServiceField == null)
                {
                    websServiceField = new WebsService(siteUrl);
                }
                return websServiceField;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the webs service and the site that it holds.
        /// </summary>
        public void Dispose()
        {
            IDisposable webs = this.websServiceField as IDisposable;
            if (webs != null)
            {
                webs.Dispose();
                this.websServiceField = null;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the web configuration.
        /// </summary>
        /// <param name="webName">The web name.</param>
        /// <returns>SPWebConfiguration.</returns>
        public SPWebConfiguration GetWebConfiguration(string webName)
        {
            return this.Webs.GetWebConfigurationByName(webName);
        }

        /// <summary>
        /// Updates the master page.
        /// </summary>
        /// <param name="webId">The web id.</param>
        /// <param name="masterPage">The master page.</param>
        public void UpdateMasterPage(Guid webId, SPMasterPage masterPage)
        {
            this.Webs.UpdateMasterPageByWebId(webId, masterPage);
        }

        /// <summary>
        /// Updates the web logo.
        /// </summary>
        /// <param name="webId">The web id.</param>
        /// <param name="webLogo">The web logo.</param>
        public void UpdateWebLogo(Guid webId, SPWebLogo webLogo)
        {
            this.Webs.UpdateSiteLogoByWebId(webId, webLogo);
        }

        /// <summary>
        /// Updates the web theme.
        /// </summary>
        /// <param name="webId">The web id.</param>
        /// <param name="theme">The theme.</param>
        public void UpdateWebTheme(Guid webId, string theme)
        {
            this.Webs.UpdateSiteThemeByWebId(webId, theme);
        }

        #endregion

    }
}
