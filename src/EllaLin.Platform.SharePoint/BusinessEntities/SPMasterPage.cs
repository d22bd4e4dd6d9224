/*
 * Holds a pair of master page URLs, a custom one and a default one, as plain properties with no
 * checks.
 */
using EllaLin.Platform.Core.BusinessEntities;

namespace EllaLin.Platform.SharePoint.BusinessEntities
{
    public class SPMasterPage : BusinessEntityBase
    {
        string _CustomMasterUrl;
        string _MasterUrl;

        public string CustomMasterUrl
        {
            get { return _CustomMasterUrl; }
            set { _CustomMasterUrl = value; }
        }

        public string MasterUrl
        {
            get { return _MasterUrl; }
            set { _MasterUrl = value; }
        }
    }
}
