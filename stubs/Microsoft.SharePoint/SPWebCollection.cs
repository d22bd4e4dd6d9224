// Stand-in for SharePoint 2010's Microsoft.SharePoint.SPWebCollection: the webs of the content file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPWebCollection : IEnumerable<SPWeb>
    {
        private readonly SPSite site;
        private readonly List<XElement> webElements;

        internal SPWebCollection(SPSite site, IEnumerable<XElement> webElements)
        {
            this.site = site;
            this.webElements = webElements.ToList();
        }

        public SPWeb this[Guid id]
        {
            get { return this.Find(web => new Guid((string)web.Attribute("Id")) == id, id.ToString()); }
        }

        /// <summary>
        /// The web at the given site-relative url; "" is the root web.
        /// </summary>
        public SPWeb this[string url]
        {
            get
            {
                string relativeUrl = url.Trim('/');
                return this.Find(web => string.Equals((string)web.Attribute("Url"), relativeUrl, StringComparison.OrdinalIgnoreCase), url);
            }
        }

        public IEnumerator<SPWeb> GetEnumerator()
        {
            return this.webElements.Select(web => new SPWeb(this.site, web)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private SPWeb Find(Func<XElement, bool> match, string key)
        {
            XElement webElement = this.webElements.FirstOrDefault(match);
            if (webElement == null)
            {
                // A url that matches no web throws here in this stub. SharePoint's string indexer
                // instead returns an SPWeb whose Exists is false.
                throw new FileNotFoundException("There is no web named \"" + key + "\".");
            }

            return new SPWeb(this.site, webElement);
        }
    }
}
