/*
 * Single entry point that applies the inherited settings chosen in the view.
 */
namespace EllaLin.SiteManagement.UI.Presenters
{
    public interface ISiteHierarchyPresenter
    {
        void ProcessRequest();
    }
}
