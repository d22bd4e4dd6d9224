/*
 * Layouts page that lists the web hierarchy as a tree with a check box for each web and three
 * inherit check boxes, and passes an OK click to the presenter. OnInit builds the model from the
 * current web's url, then builds the presenter over this page and that model, so both exist before
 * OnLoad runs. OnLoad calls OnViewInitialized only on the first request and calls OnViewLoaded on
 * every request. The ISiteHierarchyView members read the check boxes, take the tree and root id,
 * and redirect. OnUnload disposes the model and the services it holds.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.Web;
using EllaLin.Platform.SharePoint.Web.UI.Views;
using EllaLin.SiteManagement.UI.Models;
using EllaLin.SiteManagement.UI.Presenters;

namespace EllaLin.SiteManagement.UI.Views
{
    /// <summary>
    /// Layouts page that applies the root web's theme, master page and logo to the checked webs.
    /// </summary>
    public class SiteHierarchy : ViewPageBase<SiteHierarchyPresenter, ISiteHierarchyView>, ISiteHierarchyView
    {
        #region Controls

        protected TreeView WebsTreeView;
        protected CheckBox InheritThemeCheckBox;
        protected CheckBox InheritMasterPageCheckBox;
        protected CheckBox InheritLogoCheckBox;

        #endregion
        #region Private fields

        private const string RootWebIdKey = "RootWebId";

        private SPWebConfiguration webConfiguration;

        private SiteHierarchyModel model;

        #endregion

        #region Overrides

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.model = new SiteHierarchyModel(this.Web.Url);
            this.Presenter = new SiteHierarchyPresenter(this, this.model);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // RootWebId and the tree's nodes are kept in view state across postbacks, so this call
            // runs only on the first request.
            if (!this.IsPostBack)
            {
                this.Presenter.OnViewInitialized();
            }

            this.Presenter.OnViewLoaded();
        }

        protected override void OnUnload(EventArgs e)
        {
            // The model is null if OnInit threw before assigning it.
            if (this.model != null)
            {
                this.model.Dispose();
            }

            base.OnUnload(e);
        }

        #endregion

        #region ISiteHierarchyView Members

        public bool InheritLogo
        {
            get { return this.InheritLogoCheckBox.Checked; }
        }

        public bool InheritMasterPage
        {
            get { return this.InheritMasterPageCheckBox.Checked; }
        }

        public bool InheritTheme
        {
            get { return this.InheritThemeCheckBox.Checked; }
        }

        public Guid RootWebId
        {
            // If nothing has set the id on this page, the view state entry is null, and unboxing
            // null to a Guid throws NullReferenceException.
            get { return (Guid)this.ViewState[RootWebIdKey]; }
            set { this.ViewState[RootWebIdKey] = value; }
        }

        /// <summary>
        /// Gets the ids of the checked webs.
        /// </summary>
        public List<Guid> SelectedWebIds
        {
            get
            {
                List<Guid> selectedWebIds = new List<Guid>();
                // CheckedNodes covers nodes at every depth, so a checked child counts even when
                // its parent is unchecked. With nothing checked, the list is empty.
                foreach (TreeNode node in this.WebsTreeView.CheckedNodes)
                {
                    // Value holds the id string that CreateNode stored, so this parse gives back
                    // the web's id.
                    selectedWebIds.Add(new Guid(node.Value));
                }

                return selectedWebIds;
            }
        }

        /// <summary>
        /// Gets or sets the web hierarchy that the tree shows.
        /// </summary>
        public SPWebConfiguration WebConfiguration
        {
            get { return this.webConfiguration; }
            set
            {
                this.webConfiguration = value;
                // The tree is cleared first, so setting the value twice leaves one root node, not
                // two.
                this.WebsTreeView.Nodes.Clear();
                this.WebsTreeView.Nodes.Add(CreateNode(value));
            }
        }

        public void RedirectToSettingsPage()
        {
            // The constant is appended straight to the web url, so it must start with its own
            // slash.
            this.Response.Redirect(this.Web.Url + PageUrlConstants.WebSettings);
        }

        #endregion

        #region Event handlers

        protected void OkButtonClick(object sender, EventArgs e)
        {
            this.Presenter.ProcessRequest();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds the subtree depth first. Each node shows the web's title and carries its id
        /// string as Value, and a web with no child webs becomes a leaf. For example, root EllaLin
        /// with child News and grandchild Archive gives EllaLin, then News, then Archive.
        /// </summary>
        private static TreeNode CreateNode(SPWebConfiguration web)
        {
            TreeNode node = new TreeNode(web.Title, web.Id.ToString());
            foreach (SPWebConfiguration childWeb in web.Webs)
            {
                node.ChildNodes.Add(CreateNode(childWeb));
            }

            return node;
        }

        #endregion
    }
}
