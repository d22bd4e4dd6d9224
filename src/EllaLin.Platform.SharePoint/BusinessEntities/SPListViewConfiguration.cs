/*
 * Holds a list view's columns. The constructor gives it an empty column list.
 */
using EllaLin.Platform.Core.BusinessEntities;

namespace EllaLin.Platform.SharePoint.BusinessEntities
{
    public class SPListViewConfiguration : BusinessEntityBase
    {
        SPColumnConfigurationCollection _Columns;

        public SPListViewConfiguration()
        {
            // Columns starts as an empty list, so callers can add to it at once. It can still
            // become null if null is set through the property.
            this.Columns = new SPColumnConfigurationCollection();
        }

        public SPColumnConfigurationCollection Columns
        {
            get { return _Columns; }
            set { _Columns = value; }
        }
    }
}
