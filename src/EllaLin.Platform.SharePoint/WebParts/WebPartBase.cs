/*
 * A base web part that checks the AJAX prerequisites while it builds its child controls and fixes
 * the postback through AjaxHelper before it renders. Derived parts turn on AJAX checks by setting
 * AjaxEnabled. They can change Status through the protected setter, and they override
 * HandlePresentationLayerException to choose whether an exception counts as handled. The ASP.NET
 * life cycle sets the order: OnInit, then CreateChildControls, then OnPreRender.
 */
using System;
using EllaLin.Platform.SharePoint.Properties;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI;
using EllaLin.Platform.SharePoint.MVP;
using EllaLin.Platform.SharePoint.ExceptionHandling;
using System.Web.Services;
using System.Web.Script.Serialization;
using Microsoft.SharePoint.WebControls;
using System.Security.Permissions;
using EllaLin.Platform.SharePoint.Ajax;
using EllaLin.Platform.SharePoint.Controls;
using System.Web;

namespace EllaLin.Platform.SharePoint.WebParts
{
    public class WebPartBase : WebPart
    {
        #region Instance variables
        /// <summary>
        /// False by default, so CheckPreRequisites does nothing unless a derived part sets this to
        /// true.
        /// </summary>
        private bool _AjaxEnabled;
        private WebPartStatus _Status;
        #endregion

        #region ctor
        public WebPartBase() 
        {
            this.Initialize();
        }
        #endregion

        #region Protected Properties
        protected bool AjaxEnabled
        {
            get { return _AjaxEnabled; }
            set { _AjaxEnabled = value; }
        }

        /// <summary>
        /// Anyone can read this, but only this class and derived classes can set it.
        /// </summary>
        public WebPartStatus Status
        {
            get { return _Status; }
            protected set { _Status = value; }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Checks that AJAX is installed before it checks whether the page has AJAX enabled, and
        /// throws a distinct exception for each case. A derived override can add checks and should
        /// call base to keep these.
        /// </summary>
        protected virtual void CheckPreRequisites() 
        {
            if (this.AjaxEnabled) 
            {
                if (!AjaxHelper.IsAjaxInstalled()) 
                {
                    throw new Platform.SharePoint.Ajax.Exceptions.AjaxNotInstalledException();
                }

                if (!AjaxHelper.IsAjaxEnabled(this.Page))
                {
                    throw new Platform.SharePoint.Ajax.Exceptions.AjaxNotEnabledException();
                }
            }
        }

        protected override void CreateChildControls()
        {
            // Calls the base first, so the child controls already exist when the prerequisites are
            // checked. A failed check throws out of CreateChildControls.
            base.CreateChildControls();

            CheckPreRequisites();

            // This line runs only after the checks pass, because a thrown exception stops it.
            // Every page that hosts this part then keeps its scroll position after a postback.
            Page.MaintainScrollPositionOnPostBack = true;
        }
        #endregion

        #region Overriden methods
        protected override System.Web.UI.Adapters.ControlAdapter ResolveAdapter()
        { 
            return base.ResolveAdapter();
        }
        #endregion

        #region Presentation layer error handling
        /// <summary>
        /// Handle the exception thrown in the presentation layer (web parts UI).
        /// </summary>
        /// <param name="ex">
        /// Exception
        /// </param>
        /// <example>
        /// protected override bool HandlePresentationLayerException(Exception ex)
        /// {
        ///    var errorVisualizer = this.UserControl as IErrorVisualizer;
        ///    errorVisualizer.ShowErrorMessage(ex.Message);
        ///    return false;
        /// }
        /// </example>
        /// <remarks>
        /// - Remember to check specifically the type of exception that we want to handle.
        /// - By default all the exceptions are marked as handled. Meaning that we are not going to rethrow 
        /// the exception. 
        /// </remarks>
        protected virtual bool HandlePresentationLayerException(Exception ex)
        {
            // The default treats every exception as handled, so the caller does not rethrow it.
            return true;
        }
        #endregion

        #region Page life cycle event handlers
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Runs after the base OnInit has finished.
            this.RegisterWebPartToEvents();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Runs after the base OnPreRender, just before rendering, so controls added earlier in
            // the life cycle are already in place.
            AjaxHelper.FixSharePointPostBack(this.Page);
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            base.Render(writer);
        }
        #endregion

        #region Private methods

        private void AddScriptManager()
        {
            // ASP.NET allows only one ScriptManager on a page, so this adds one only when none
            // exists. It needs Page.Form to be non-null.
            if (ScriptManager.GetCurrent(this.Page) == null) 
            {
                // Insert script manager
                this.Page.Form.Controls.Add(new SafeScriptManager());
            }
        }

        private void Initialize()
        { 
        }

        private void PageInitEventHandler(object sender, EventArgs e)
        {
        }

        private void RegisterWebPartToEvents()
        {
        }

        #endregion

    }
}
