using EllaLin.Platform.SharePoint.BusinessEntities;

namespace EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract
{
    public interface IListsService
    {
        /// <summary>
        /// Gets the SP fields by list name.
        /// </summary>
        /// <param name="listName">Name of the list.</param>
        /// <returns></returns>
        SPFieldConfigurationCollection GetSPFieldsByListName(string listName);

        /// <summary>
        /// Gets the SP fields by view name.
        /// </summary>
        /// <param name="listName">Name of the list.</param>
        /// <param name="viewName">Name of the view.</param>
        /// <returns></returns>
        SPFieldConfigurationCollection GetSPFieldsByViewName(string listName, string viewName);

        /// <summary>
        /// Gets the SP list view.
        /// </summary>
        /// <param name="listName">Name of the list.</param>
        /// <param name="viewName">Name of the view.</param>
        /// <returns></returns>
        SPListViewConfiguration GetSPListView(string listName, string viewName);
    }
}
