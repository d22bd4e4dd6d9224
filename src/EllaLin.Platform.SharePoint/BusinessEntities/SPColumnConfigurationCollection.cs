/*
 * A typed list of column settings, with nothing added to List.
 */
using EllaLin.Platform.Core.BusinessEntities;

namespace EllaLin.Platform.SharePoint.BusinessEntities
{
    public class SPColumnConfigurationCollection : GenericCollection<SPColumnConfiguration>
    {
    }
}
