using System;
using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation;

namespace EllaLin.SiteManagement.ServiceModel.Client
{
    public class SiteManagementServices : IDisposable
    {
        string siteUrl = null;
        IWebsService websServiceField = null;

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

        IWebsService Webs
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

        /// <summary>
        /// Disposes the webs service and the site that it holds.
        /// </summary>
        public void Dispose()
        {
            IDisposable webs = websServiceField as IDisposable;
            if (webs != null)
            {
                webs.Dispose();
                websServiceField = null;
            }
        }

        public SPWebConfiguration GetWebConfiguration(string webName) 
        {
            return Webs.GetWebConfigurationByName(webName);
        }

        /// <summary>
        /// Updates the master page of the specified website.
        /// </summary>
        /// <param name="webId">The GUID that identifies a web.</param>
        /// <param name="masterPage">The Master Page information.</param>
        public void UpdateMasterPage(Guid webId, SPMasterPage masterPage)
        {
            Webs.UpdateMasterPageByWebId(webId, masterPage);
        }

        /// <summary>
        /// Updates the Web Logo
        /// </summary>
        public void UpdateWebLogo(Guid webId, SPWebLogo webLogo)
        {
            Webs.UpdateSiteLogoByWebId(webId, webLogo);
        }

        /// <summary>
        /// Updates the Web Theme
        /// </summary>
        public void UpdateWebTheme(Guid webId, string theme) 
        {
            Webs.UpdateSiteThemeByWebId(webId, theme);
        }

    }//end class
}
