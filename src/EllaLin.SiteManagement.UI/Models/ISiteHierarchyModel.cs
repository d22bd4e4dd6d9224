/*
 * Declares the model calls the presenter uses: read one web's configuration by name, and apply a
 * logo, master page or theme to webs by ID.
 */
using System;
using System.Collections.Generic;

using EllaLin.Platform.SharePoint.BusinessEntities;

namespace EllaLin.SiteManagement.UI.Models
{
    public interface ISiteHierarchyModel
    {
        SPWebConfiguration GetWebConfiguration(string webName);
        void UpdateWebsLogo(List<Guid> webIds, SPWebLogo webLogo);
        void UpdateWebsMasterPage(List<Guid> webIds, SPMasterPage masterPage);
        void UpdateWebsTheme(List<Guid> webIds, string theme);
    }
}
