/*
 * Holds one web's settings (title, URL, logo, theme and master pages) and builds them into a tree.
 * Webs holds the child webs and ParentWeb points back to the parent. The class never links the two
 * for the caller. Adding a child to Webs leaves that child's ParentWeb as it was, so code that
 * walks upward must set ParentWeb itself.
 */
using EllaLin.Platform.Core.BusinessEntities;

namespace EllaLin.Platform.SharePoint.BusinessEntities
{
    public class SPWebConfiguration : BusinessEntityBase
    {
        string _CustomMasterUrl;
        string _LogoDescription;
        string _LogoUrl;
        string _MasterUrl;
        string _Name;
        /// <summary>
        /// A back-reference to the parent web, null by default. A root web keeps this null.
        /// </summary>
        SPWebConfiguration _ParentWeb;
        string _Theme;
        string _ThemeCssUrl;
        string _Title;
        string _Url;
        SPWebConfigurationCollection _Webs;

        public SPWebConfiguration()
        {
            // Webs starts as an empty list, so a leaf web has no child webs rather than a null
            // list.
            this.Webs = new SPWebConfigurationCollection();
        }

        public string CustomMasterUrl
        {
            get { return _CustomMasterUrl; }
            set { _CustomMasterUrl = value; }
        }

        public string LogoDescription
        {
            get { return _LogoDescription; }
            set { _LogoDescription = value; }
        }

        public string LogoUrl
        {
            get { return _LogoUrl; }
            set { _LogoUrl = value; }
        }

        public string MasterUrl
        {
            get { return _MasterUrl; }
            set { _MasterUrl = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public SPWebConfiguration ParentWeb
        {
            get { return _ParentWeb; }
            set { _ParentWeb = value; }
        }

        public string Theme
        {
            get { return _Theme; }
            set { _Theme = value; }
        }

        public string ThemeCssUrl
        {
            get { return _ThemeCssUrl; }
            set { _ThemeCssUrl = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        /// <summary>
        /// The setter replaces the list as a whole. Children in the old list keep their ParentWeb
        /// values.
        /// </summary>
        public SPWebConfigurationCollection Webs
        {
            get { return _Webs; }
            set { _Webs = value; }
        }
    }
}
