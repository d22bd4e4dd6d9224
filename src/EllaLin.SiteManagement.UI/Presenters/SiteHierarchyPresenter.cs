/*
 * Connects the site hierarchy page to its model. When the view is initialized, it stores the
 * view's web ID as the root web ID and reads a configuration from the model for display. When a
 * request is processed, it reads that configuration again and copies its theme, master page and
 * logo onto the selected webs. It requires the model at construction and keeps it for its whole
 * lifetime, and all updates go through that model.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;

using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.Web.UI.Presenters;
using EllaLin.SiteManagement.UI.Models;
using EllaLin.SiteManagement.UI.Views;

namespace EllaLin.SiteManagement.UI.Presenters
{
    public class SiteHierarchyPresenter : PresenterPageBase<ISiteHierarchyView>, ISiteHierarchyPresenter
    {
        #region Private fields

        private ISiteHierarchyModel model;

        #endregion        
        #region Constructor

        public SiteHierarchyPresenter(ISiteHierarchyView view, ISiteHierarchyModel model)
            : base(view) 
        {
            // A null model is rejected here, so every later member can use Model without checking
            // it.
            if (model == null) throw new ArgumentNullException("model");
            this.Model = model;
        }

        #endregion

        #region Overrides

        public override void OnViewInitialized()
        {
            base.OnViewInitialized();

            // RootWebId comes from the web the view runs in, not from the model.
            this.View.RootWebId = this.View.Web.ID; 
            this.View.WebConfiguration = this.Model.GetWebConfiguration(string.Empty);
        }

        public override void OnViewLoaded()
        {
            base.OnViewLoaded();
        }

        #endregion        
        #region Properties

        public ISiteHierarchyModel Model 
        {
            get { return this.model; }
            private set { this.model = value; }
        }

        #endregion

        #region ISiteHierarchyPresenter Members

        /// <summary>
        /// When no webs are selected, nothing is updated and the view does not redirect.
        /// </summary>
        public void ProcessRequest()
        {
            List<Guid> selectedWebIds = this.View.SelectedWebIds;
            if (selectedWebIds.Count > 0)
            { 
                // The configuration is read once and reused for all three updates, so every
                // selected web gets the same source values.
                SPWebConfiguration webConfig = this.Model.GetWebConfiguration(string.Empty);

                // The three flags are independent, and any combination may apply, including none.
                // Updates run in this order: theme, master page, logo.
                if (this.View.InheritTheme)
                {
                    this.Model.UpdateWebsTheme(selectedWebIds, webConfig.Theme);
                }

                if (this.View.InheritMasterPage)
                {
                    // Only the two master page URLs are copied into a new SPMasterPage.
                    this.Model.UpdateWebsMasterPage(selectedWebIds,
                        new SPMasterPage { CustomMasterUrl = webConfig.CustomMasterUrl,
                                           MasterUrl = webConfig.MasterUrl
                                         });
                }

                if (this.View.InheritLogo)
                {
                    this.Model.UpdateWebsLogo(selectedWebIds, 
                        new SPWebLogo { Description = webConfig.LogoDescription, 
                                        Url = webConfig.LogoUrl
                                      });
                }

                // Runs even when no flag was set. If any model call throws, the exception
                // propagates and no redirect happens.
                this.View.RedirectToSettingsPage();
            }
        }

        #endregion
    }
}
