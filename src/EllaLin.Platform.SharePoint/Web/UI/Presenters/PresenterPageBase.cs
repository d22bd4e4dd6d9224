/*
 * Base presenter that holds the view it drives and offers empty overridable hooks for view
 * initialization and loading.
 */
using System;
using EllaLin.Platform.SharePoint.Web.UI.Views;

namespace EllaLin.Platform.SharePoint.Web.UI.Presenters
{
    public abstract class PresenterPageBase<TView> where TView : IViewPage
    {
        TView view;

        public PresenterPageBase(TView view)
        {
            // A new presenter therefore always starts with a view, though the public setter can
            // replace it later.
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            this.View = view;
        }

        public TView View 
        {
            get { return view; }
            set { view = value; }
        }

        public virtual void OnViewInitialized() 
        {
        }

        public virtual void OnViewLoaded() 
        {
        }
    }
}
