/*
 * Column settings that add a sort Order to the field settings.
 */
namespace EllaLin.Platform.SharePoint.BusinessEntities
{
    public class SPColumnConfiguration : SPFieldConfiguration
    {
        int _Order;

        public int Order
        {
            get { return _Order; }
            set { _Order = value; }
        }
    }
}
