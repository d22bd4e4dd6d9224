// Stand-in for SharePoint 2010's Microsoft.SharePoint.SPWeb: one Web element of the content file.
using System;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPWeb : IDisposable
    {
        private readonly SPSite site;
        private readonly XElement element;

        internal SPWeb(SPSite site, XElement element)
        {
            this.site = site;
            this.element = element;
        }

        /// <summary>
        /// This stub only stores the flag and never checks it. In SharePoint, an update during a
        /// GET request throws unless the flag is true.
        /// </summary>
        public bool AllowUnsafeUpdates { get; set; }

        public string CustomMasterUrl
        {
            get { return this.Get("CustomMasterUrl"); }
            set { this.element.SetAttributeValue("CustomMasterUrl", value); }
        }

        public Guid ID
        {
            get { return new Guid(this.Get("Id")); }
        }

        public string MasterUrl
        {
            get { return this.Get("MasterUrl"); }
            set { this.element.SetAttributeValue("MasterUrl", value); }
        }

        /// <summary>
        /// The last segment of the web's url; "" for the root web.
        /// </summary>
        public string Name
        {
            get { return this.RelativeUrl.Substring(this.RelativeUrl.LastIndexOf('/') + 1); }
        }

        public SPWeb ParentWeb
        {
            get
            {
                int slash = this.RelativeUrl.LastIndexOf('/');
                return this.RelativeUrl.Length == 0 ? null : this.site.AllWebs[slash < 0 ? string.Empty : this.RelativeUrl.Substring(0, slash)];
            }
        }

        public string SiteLogoDescription
        {
            get { return this.Get("SiteLogoDescription"); }
            set { this.element.SetAttributeValue("SiteLogoDescription", value); }
        }

        public string SiteLogoUrl
        {
            get { return this.Get("SiteLogoUrl"); }
            set { this.element.SetAttributeValue("SiteLogoUrl", value); }
        }

        public string Theme
        {
            get { return this.Get("Theme"); }
        }

        public string ThemeCssUrl
        {
            get { return this.Get("ThemeCssUrl"); }
        }

        public string Title
        {
            get { return this.Get("Title"); }
        }

        public string Url
        {
            get { return this.RelativeUrl.Length == 0 ? this.site.Url : this.site.Url + "/" + this.RelativeUrl; }
        }

        private string RelativeUrl
        {
            get { return this.Get("Url"); }
        }

        /// <summary>
        /// Applies the theme to the web and writes it back; "" removes the theme.
        /// </summary>
        public void ApplyTheme(string newTheme)
        {
            this.element.SetAttributeValue("Theme", newTheme);
            this.element.SetAttributeValue("ThemeCssUrl", string.IsNullOrEmpty(newTheme) ? string.Empty : "/_themes/" + newTheme + "/" + newTheme + ".css");
            this.Update();
        }

        public void Update()
        {
            this.site.Save(this.element);
        }

        /// <summary>
        /// This stub's Dispose does nothing, unlike SharePoint's SPWeb, which releases the
        /// resources the web holds.
        /// </summary>
        public void Dispose()
        {
        }

        private string Get(string name)
        {
            return (string)this.element.Attribute(name) ?? string.Empty;
        }
    }
}
