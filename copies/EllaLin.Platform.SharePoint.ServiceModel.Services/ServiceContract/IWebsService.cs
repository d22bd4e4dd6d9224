using System;

using EllaLin.Platform.SharePoint.BusinessEntities;

namespace EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract
{
	public interface IWebsService
	{
		#region [Methods]
		SPWebConfiguration GetWebConfigurationById(Guid rootWebId);

		SPWebConfiguration GetWebConfigurationByName(String rootWebName);
		
		SPWebConfiguration GetWebConfigurationByUrl(String rootWebUrl);

		//Updating SharePoint master page of the web to its root master page
		void InheritMasterPageByWebId(Guid webId);

		//Updating SharePoint theme of the web to its root theme
		void InheritSiteThemeByWebId(Guid webId);

		//Updating SharePoint master page of the web 
		void UpdateMasterPageByWebId(Guid webId, SPMasterPage masterPage);

		//Updating SharePoint logo of the web 
		void UpdateSiteLogoByWebId(Guid webId, SPWebLogo webLogo);

		//Updating SharePoint theme of the web 
		void UpdateSiteThemeByWebId(Guid webId,
										 String newTheme);
		#endregion
	}
}
