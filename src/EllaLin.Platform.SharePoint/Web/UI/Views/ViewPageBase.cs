using System;
using System.Web.UI;
using Microsoft.SharePoint.WebControls;
using EllaLin.Platform.SharePoint.Web.UI.Presenters;

namespace EllaLin.Platform.SharePoint.Web.UI.Views
{
    public class ViewPageBase<TPresenter, TView> : LayoutsPageBase
        where TPresenter : PresenterPageBase<TView>
        where TView : IViewPage
    {
        TPresenter presenter;

        public TPresenter Presenter
        {
            get { return presenter; }
            protected set { presenter = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected override void OnPreInit(EventArgs e)
        {
            base.OnPreInit(e);

            RegisterJQueryLibrary();
        }

        void RegisterJQueryLibrary()
        {
            ClientScriptManager cs = Page.ClientScript;
            string key = "EllaLin.Platform.SharePoint.Scripts.jquery-1.4.2.js";

            if (!cs.IsClientScriptIncludeRegistered(key))
            {
                string url = Page.ClientScript.GetWebResourceUrl(typeof(ViewPageBase<TPresenter, TView>), key);

                this.Page.ClientScript.RegisterClientScriptInclude(GetType(), key, url);
            }
        }
    }
}
