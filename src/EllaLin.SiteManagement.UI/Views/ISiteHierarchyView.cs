/*
 * Page contract for the presenter: read-only inheritance choices and selected web IDs, a writable
 * root web ID and configuration, and a redirect to the settings page.
 */
using System;
using System.Collections.Generic;

using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.Web.UI.Views;

namespace EllaLin.SiteManagement.UI.Views
{
    public interface ISiteHierarchyView : IViewPage
    {
        bool InheritLogo { get; }
        bool InheritMasterPage { get; }
        bool InheritTheme { get; }
        Guid RootWebId { get; set; }
        List<Guid> SelectedWebIds { get; }
        SPWebConfiguration WebConfiguration { get; set; }

        void RedirectToSettingsPage();
    }
}
