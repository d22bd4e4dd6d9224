/*
 * Declares lookups for a list's field configurations, either for the whole list or for one named
 * view, and for a view's configuration.
 */
using EllaLin.Platform.SharePoint.BusinessEntities;

namespace EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract
{
    public interface IListsService
    {
        SPFieldConfigurationCollection GetSPFieldsByListName(string listName);
        SPFieldConfigurationCollection GetSPFieldsByViewName(string listName, string viewName);
        SPListViewConfiguration GetSPListView(string listName, string viewName);
    }
}
