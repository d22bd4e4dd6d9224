/*
 * Base layouts page for presenter-driven views. Subclasses set the presenter, and every page adds
 * the embedded jQuery include during PreInit.
 */
using System;
using System.Web.UI;
using Microsoft.SharePoint.WebControls;
using EllaLin.Platform.SharePoint.Scripts;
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

            // PreInit is the earliest page stage, so the include is already registered when
            // derived pages reach their later stages.
            RegisterJQueryLibrary();
        }

        void RegisterJQueryLibrary()
        {
            ClientScriptManager cs = Page.ClientScript;
            string key = ScriptConstants.JQueryResourceName;

            // This check keeps the jQuery include from being emitted twice under the same key.
            if (!cs.IsClientScriptIncludeRegistered(key))
            {
                // The URL is resolved against the assembly containing ViewPageBase, so the script
                // must be embedded in that assembly.
                string url = cs.GetWebResourceUrl(typeof(ViewPageBase<TPresenter, TView>), key);

                cs.RegisterClientScriptInclude(GetType(), key, url);
            }
        }
    }
}
