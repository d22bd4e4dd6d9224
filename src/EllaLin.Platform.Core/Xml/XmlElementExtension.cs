using System.Xml;
using System.Xml.Linq;

namespace EllaLin.Platform.Core.Xml
{
    /// <summary>
    /// Extensions of XmlElement.
    /// </summary>
    public static class XmlElementExtension
    {
        /// <summary>
        /// Converts the XmlElement to an XElement.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>XElement.</returns>
        public static XElement ToXElement(this XmlElement element)
        {
            return XElement.Load(new XmlNodeReader(element));
        }
    }
}
