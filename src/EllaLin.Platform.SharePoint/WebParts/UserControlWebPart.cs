using System;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using EllaLin.Platform.SharePoint.MVP;
using EllaLin.Platform.SharePoint.Controls;
using Microsoft.SharePoint.WebControls;

namespace EllaLin.Platform.SharePoint.WebParts
{
    /// <summary>
    /// SharePoint Web Parts helper class that loads and hosts a user control. 
    /// Use the T type argument to provide an specific user control type.
    /// </summary>
    /// <typeparam name="T">User control type</typeparam>
    public class UserControlWebPart<T> : WebPartBase where T : UserControlBase
    {
        string _CssUrl;
        T _UserControl;
        string _UserControlPath;
        
        public UserControlWebPart() 
        {
        }

        [WebDisplayName("Css Url")]
        [WebDescription("The Css Url used to customize the web part.")]
        [System.ComponentModel.Category("Style")]
        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        public string CssUrl
        {
            get { return _CssUrl; }
            set { _CssUrl = value; }
        }

        protected T UserControl
        {
            get { return _UserControl; }
            set { _UserControl = value; }
        }

        protected string UserControlPath
        {
            get { return _UserControlPath; }
            set { _UserControlPath = value; }
        }

        /// <summary>
        /// Create the child controls and perform some initialization work.
        /// </summary>
        protected override void CreateChildControls()
        {
            try
            {
                // Allows to check if the pre-requisites has been met.
                // For example check if ajax is installed at web application level
                base.CreateChildControls();
                // Load user control into web part
                this.UserControl = (T)this.Page.LoadControl(UserControlPath);
                // Set assembly related styles (css)
                this.LoadStyles();
               
                this.SubscribeToEvents();
                // Add user control to the collection of controls 
                this.Controls.Add(this.UserControl);
            }
            catch (Exception ex)
            {
                if (!this.HandlePresentationLayerException(ex))
                {
                    throw;
                }
            }
        }

        protected override bool HandlePresentationLayerException(Exception ex)
        {
            if (this.Status != WebPartStatus.Fault)
            {
                this.Controls.Clear();
                var errorVisualizer = new ErrorVisualizerControl();
                errorVisualizer.ShowErrorMessage(ex.Message);
                this.Controls.Add(errorVisualizer);
                this.Status = WebPartStatus.Fault;
            }
            return true;
        }

        /// <summary>
        /// Set the web part personalized properties at the last moment (pre render), when personalized property values 
        /// have been transferred to the actual web part. 
        /// </summary>
        protected override void OnPreRender(System.EventArgs e)
        { 
            base.OnPreRender(e);
            this.SetWebPartProperties();
        }

        /// <summary>
        /// Sets the web parts specific properties. It is virtual because it must be overriden if you need 
        /// to set some special properties. For example, set the allowEditMode to false.
        /// </summary>
        protected virtual void SetWebPartProperties()
        {
        }

        /// <summary>
        /// Subscribe web part to presentatine loayer child events. It is virtual because it must be overriden if you 
        /// need to subscribe to other presentation layer events.
        /// </summary>
        protected virtual void SubscribeToEvents()
        { 
            this.UserControl.Load += new EventHandler(this.UserControlLoadEventHandler);
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            base.Render(writer);
        }

        /// <summary>
        /// Load assembly styles
        /// </summary>
        private void LoadStyles()
        {
            if (!string.IsNullOrEmpty(this.CssUrl))
            {
                var css = new CssLink();
                css.DefaultUrl = this.CssUrl;
                this.Page.Header.Controls.Add(css);
            }
        }

        private void UserControlLoadEventHandler(object sender, EventArgs e)
        {
        }
    }
}
