/*
 * Declares the model's operations: reading one web's configuration by name, and applying a logo,
 * master page or theme to every web in a Guid list.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;

using EllaLin.Platform.SharePoint.BusinessEntities;

namespace EllaLin.SiteManagement.UI.Models
{
	public interface ISiteHierarchyModel
	{
		#region Methods
		SPWebConfiguration GetWebConfiguration(String webName);

		void UpdateWebsLogo(List<Guid> webIds,
							SPWebLogo webLogo);

		void UpdateWebsMasterPage(List<Guid> webIds,
								  SPMasterPage masterPage);

		void UpdateWebsTheme(List<Guid> webIds,
							 String theme);
		#endregion
	}
}
