/*
 * A typed list of field settings, with nothing added to List.
 */
using EllaLin.Platform.Core.BusinessEntities;

namespace EllaLin.Platform.SharePoint.BusinessEntities
{
    public class SPFieldConfigurationCollection : GenericCollection<SPFieldConfiguration>
    {
    }
}
