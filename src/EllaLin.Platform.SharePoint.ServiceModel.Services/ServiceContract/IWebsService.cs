using System;
using EllaLin.Platform.SharePoint.BusinessEntities;

namespace EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract
{
    public interface IWebsService
    {
        /// <summary>
        /// Gets the web hierarchy.
        /// </summary>
        /// <param name="rootWebId">The root web id.</param>
        SPWebConfiguration GetWebConfigurationById(Guid rootWebId);

        /// <summary>
        /// Gets the web hierarchy.
        /// </summary>
        /// <param name="rootWebName">The root web name.</param>
        SPWebConfiguration GetWebConfigurationByName(string rootWebName);

        /// <summary>
        /// Gets the web hierarchy.
        /// </summary>
        /// <param name="rootWebUrl">The root web url.</param>
        SPWebConfiguration GetWebConfigurationByUrl(string rootWebUrl);

        /// <summary>
        /// Applica la pagina master di una web ai suoi discendenti.
        /// </summary>
        /// <param name="webId">The web id.</param>
        void InheritMasterPageByWebId(Guid webId);

        /// <summary>
        /// Metodo che consente di applicare il tema ai discendenti di una web.
        /// </summary>
        /// <param name="webId">The web id.</param>
        void InheritSiteThemeByWebId(Guid webId);

        /// <summary>
        /// Aggiorna la pagina master di un sito.
        /// </summary>
        /// <param name="webId">The web id.</param>
        /// <param name="masterPage">The master page.</param>
        void UpdateMasterPageByWebId(Guid webId, SPMasterPage masterPage);

        /// <summary>
        /// Aggiorna il logo di un sito.
        /// </summary>
        /// <param name="webId">The web id.</param>
        /// <param name="webLogo">The web logo.</param>
        void UpdateSiteLogoByWebId(Guid webId, SPWebLogo webLogo);

        /// <summary>
        /// Aggiorna il tema del sito.
        /// </summary>
        /// <param name="webId">The web id.</param>
        /// <param name="newTheme">The new theme.</param>
        void UpdateSiteThemeByWebId(Guid webId, string newTheme);
    }
}
