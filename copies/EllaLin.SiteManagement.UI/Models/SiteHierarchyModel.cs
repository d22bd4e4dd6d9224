/*
 * Applies one master page, logo or theme to many webs. Each method calls the inherited per-web
 * update once for each web ID, in list order, passing the same value every time.
 */
using System;
using System.Collections.Generic;
using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation;
using EllaLin.SiteManagement.ServiceModel.Client;

namespace EllaLin.SiteManagement.UI.Models
{
    public class SiteHierarchyModel : SiteManagementModelBase, ISiteHierarchyModel
    {
        public SiteHierarchyModel(string siteUrl)
            :base(siteUrl)
        {
 
        }

        #region ISiteHierarchyModel Members

        public void UpdateWebsMasterPage(List<Guid> webIds, SPMasterPage masterPage)
        {
            // An empty list makes no calls. If one web's update throws, the loop stops: earlier
            // webs keep the change and later ones are left untouched.
            foreach (Guid webId in webIds)
            {
                UpdateMasterPage(webId, masterPage);
            }
        }

        public void UpdateWebsLogo(List<Guid> webIds, SPWebLogo webLogo)
        {
            foreach (Guid webId in webIds)
            {

                UpdateWebLogo(webId, webLogo);

            }
        }

        public void UpdateWebsTheme(List<Guid> webIds, string theme)
        {
            foreach (Guid webId in webIds)
            {

                UpdateWebTheme(webId, theme);

            }
        }

        #endregion

       
    }
}
