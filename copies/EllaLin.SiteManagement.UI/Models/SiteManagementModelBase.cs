using System;
using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract;
using EllaLin.SiteManagement.ServiceModel.Client;

namespace EllaLin.SiteManagement.UI.Models
{
    public class SiteManagementModelBase : IDisposable
    {
        SiteManagementServices servicesField = null;
        string siteUrl = null;

        private SiteManagementModelBase()
        {
        }

        public SiteManagementModelBase(string siteUrl)
        {
            if (string.IsNullOrEmpty(siteUrl))
            {
                throw new ArgumentNullException("siteUrl");
            }

            this.siteUrl = siteUrl;
        }

        protected SiteManagementServices Services
        {
            get
            {
                if (servicesField == null)
                {
                    servicesField = new SiteManagementServices(siteUrl);
                }

                return servicesField;
            }
        }

        /// <summary>
        /// Disposes the services and the site that they hold.
        /// </summary>
        public void Dispose()
        {
            if (servicesField != null)
            {
                servicesField.Dispose();
                servicesField = null;
            }
        }

        public SPWebConfiguration GetWebConfiguration(string webName)
        {
            return Services.GetWebConfiguration(webName);
        }

        /// <summary>
        /// Updates the master page of the specified website.
        /// </summary>
        /// <param name="webId">The GUID that identifies a web.</param>
        /// <param name="masterPage">The Master Page information.</param>
        public void UpdateMasterPage(Guid webId, SPMasterPage masterPage)
        {
            Services.UpdateMasterPage(webId, masterPage);
        }

        /// <summary>
        /// Updates the Web Logo
        /// </summary>
        public void UpdateWebLogo(Guid webId, SPWebLogo webLogo)
        {
            Services.UpdateWebLogo(webId, webLogo);
        }

        /// <summary>
        /// Updates the Web Theme
        /// </summary>
        public void UpdateWebTheme(Guid webId, string theme)
        {
            Services.UpdateWebTheme(webId, theme);
        }
    }
}
