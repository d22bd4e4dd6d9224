/*
 * Wraps one SiteManagementServices client for a single site url and forwards each public call to
 * it unchanged. The client is built on first use through Services, and Dispose releases it and
 * clears the field, so a call after Dispose quietly builds a fresh client instead of failing.
 */
using System;

using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.SiteManagement.ServiceModel.Client;

namespace EllaLin.SiteManagement.UI.Models
{
    public class SiteManagementModelBase : IDisposable
    {
        #region Private fields

        private SiteManagementServices servicesField;
        private string siteUrl;

        #endregion        
        #region Constructor

        /// <summary>
        /// Because this constructor is private, the url constructor is the only way to create the
        /// model, so siteUrl always holds a non-empty value.
        /// </summary>
        private SiteManagementModelBase()
        {
        }

        public SiteManagementModelBase(string siteUrl)
        {
            // A null or empty url is refused here, when the model is built, rather than later at
            // the first service call.
            if (string.IsNullOrEmpty(siteUrl)) throw new ArgumentNullException("siteUrl");
            this.siteUrl = siteUrl;
        }

        #endregion
        #region Properties

        protected SiteManagementServices Services 
        {
            get 
            {
                return servicesField ?? (servicesField = new SiteManagementServices(this.siteUrl));
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (this.servicesField != null)
            {
                this.servicesField.Dispose();
                // Clearing the field lets Dispose run twice without disposing the same client
                // twice.
                this.servicesField = null;
            }
        }

        #endregion

        #region Public methods

        public SPWebConfiguration GetWebConfiguration(string webName)
        {
            return this.Services.GetWebConfiguration(webName);
        }

        public void UpdateMasterPage(Guid webId, SPMasterPage masterPage)
        {
            this.Services.UpdateMasterPage(webId, masterPage);
        }

        public void UpdateWebLogo(Guid webId, SPWebLogo webLogo)
        {
            this.Services.UpdateWebLogo(webId, webLogo);
        }

        public void UpdateWebTheme(Guid webId, string theme)
        {
            this.Services.UpdateWebTheme(webId, theme);
        }

        #endregion
    }
}
