// Stand-in for SharePoint 2010's Microsoft.SharePoint.WebControls.CssLink: a stylesheet link to DefaultUrl.
using System.Web.UI;

namespace Microsoft.SharePoint.WebControls
{
    public class CssLink : Control
    {
        public string DefaultUrl { get; set; }

        /// <summary>
        /// This renders only DefaultUrl. SharePoint's CssLink also links the core and registered
        /// stylesheets.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Rel, "stylesheet");
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
            writer.AddAttribute(HtmlTextWriterAttribute.Href, this.DefaultUrl);
            writer.RenderBeginTag(HtmlTextWriterTag.Link);
            writer.RenderEndTag();
        }
    }
}
