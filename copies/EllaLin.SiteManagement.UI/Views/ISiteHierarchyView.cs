/*
 * Declares the site hierarchy page contract on top of IViewPage's SPWeb: three inherit flags, a
 * settable root web Guid, the selected web Guids, a settable web configuration and a redirect to
 * the settings page.
 */
using System;
using System.Collections.Generic;

using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.Web.UI.Views;

namespace EllaLin.SiteManagement.UI.Views
{
	public interface ISiteHierarchyView : IViewPage
	{
		#region Readonly Variables
		Boolean InheritLogo { get; }

		Boolean InheritMasterPage { get; }

		Boolean InheritTheme { get; }

		Guid RootWebId { get; set; }

		List<Guid> SelectedWebIds { get; }

		SPWebConfiguration WebConfiguration { get; set; }
		#endregion
		
		#region Methods
		void RedirectToSettingsPage();
		#endregion
	}
}
