/*
 * Holds a logo's URL and description. Unlike the other entities here, it does not derive from
 * BusinessEntityBase.
 */
namespace EllaLin.Platform.SharePoint.BusinessEntities
{
    public class SPWebLogo
    {
        string _Description;
        string _Url;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
    }
}
