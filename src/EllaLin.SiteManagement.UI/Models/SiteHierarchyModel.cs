using System;
using System.Collections.Generic;

using EllaLin.Platform.SharePoint.BusinessEntities;

namespace EllaLin.SiteManagement.UI.Models
{
    public class SiteHierarchyModel : SiteManagementModelBase, ISiteHierarchyModel
    {
        #region Constructor

        public SiteHierarchyModel(string siteUrl) : base(siteUrl) { }

        #endregion

        #region ISiteHierarchyModel Members

        public void UpdateWebsMasterPage(List<Guid> webIds, SPMasterPage masterPage)
        {
            foreach (Guid webId in webIds)
            {
                this.UpdateMasterPage(webId, masterPage);
            }
        }
        
        /// <summary>
        /// Updates the webs logo.
        /// </summary>
        /// <param name="webIds">The web ids.</param>
        /// <param name="webLogo">The web logo.</param>
        public void UpdateWebsLogo(List<Guid> webIds, SPWebLogo webLogo)
        {
            foreach (Guid webId in webIds)
            {
                this.UpdateWebLogo(webId, webLogo);
            }
        }
        
        /// <summary>
        /// Updates the webs theme.
        /// </summary>
        /// <param name="webIds">The web ids.</param>
        /// <param name="theme">The theme.</param>
        public void UpdateWebsTheme(List<Guid> webIds, string theme)
        {
            foreach (Guid webId in webIds)
            {
                this.UpdateWebTheme(webId, theme);
            }
        }

        #endregion
    }
}
