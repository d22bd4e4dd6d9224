// Stand-in for SharePoint 2010's Microsoft.SharePoint.SPSite: one site collection, read from the XML
// content file that the environment variable SHAREPOINT_CONTENT names.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// The site collection at the root of the given url's host.
    /// </summary>
    public class SPSite : IDisposable
    {
        private static readonly object contentLock = new object();

        private readonly string url;
        private readonly SPWebCollection allWebs;

        public SPSite(string requestUrl)
        {
            this.url = new Uri(requestUrl).GetLeftPart(UriPartial.Authority);
            this.allWebs = new SPWebCollection(this, Load().Root.Elements("Web"));
        }

        public SPWebCollection AllWebs
        {
            get { return this.allWebs; }
        }

        internal string Url
        {
            get { return this.url; }
        }

        public SPWeb OpenWeb(Guid webId)
        {
            return this.allWebs[webId];
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Writes the web's properties back to the content file.
        /// </summary>
        internal void Save(XElement webElement)
        {
            lock (contentLock)
            {
                XDocument content = Load();
                content.Root.Elements("Web")
                    .Single(web => (string)web.Attribute("Id") == (string)webElement.Attribute("Id"))
                    .ReplaceAttributes(webElement.Attributes());
                content.Save(ContentPath);
            }
        }

        private static string ContentPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("SHAREPOINT_CONTENT");
                if (string.IsNullOrEmpty(path))
                {
                    throw new FileNotFoundException("SHAREPOINT_CONTENT names no content file.");
                }

                return path;
            }
        }

        private static XDocument Load()
        {
            lock (contentLock)
            {
                return XDocument.Load(ContentPath);
            }
        }
    }
}
