// Stand-in for SharePoint 2010's Microsoft.SharePoint.WebControls.LayoutsPageBase: a page under /_layouts
// whose Web is the root web of the site at the request's address.
using System;
using System.Web.UI;

namespace Microsoft.SharePoint.WebControls
{
    public class LayoutsPageBase : Page
    {
        private SPWeb web;

        public SPWeb Web
        {
            get { return this.web ?? (this.web = new SPSite(this.Request.Url.ToString()).AllWebs[string.Empty]); }
        }
    }
}
