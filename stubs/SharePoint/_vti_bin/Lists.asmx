<%@ WebService Language="C#" Class="Lists" %>
// Stand-in for SharePoint's Lists web service: GetList and GetListAndView, answered from the lists of the
// content file that SHAREPOINT_CONTENT names. An unknown list or view is a SOAP fault.
using System;
using System.Linq;
using System.Web.Services;
using System.Xml;
using System.Xml.Linq;

[WebService(Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
public class Lists : WebService
{
    private static readonly XNamespace Soap = "http://schemas.microsoft.com/sharepoint/soap/";

    [WebMethod]
    public XmlNode GetList(string listName)
    {
        return ToXmlNode(ListElement(FindList(listName)));
    }

    [WebMethod]
    public XmlNode GetListAndView(string listName, string viewName)
    {
        XElement list = FindList(listName);
        XElement view = list.Elements("View").FirstOrDefault(candidate => (string)candidate.Attribute("Name") == viewName);
        if (view == null)
        {
            throw new ArgumentException("The view \"" + viewName + "\" does not exist in the list \"" + listName + "\".");
        }

        return ToXmlNode(new XElement(Soap + "ListAndView",
            ListElement(list),
            new XElement(Soap + "View", new XAttribute("DisplayName", viewName),
                new XElement(Soap + "ViewFields", view.Elements("FieldRef").Select(fieldRef => new XElement(Soap + "FieldRef", fieldRef.Attributes()))))));
    }

    private static XElement FindList(string listName)
    {
        XElement list = XDocument.Load(Environment.GetEnvironmentVariable("SHAREPOINT_CONTENT")).Root.Elements("List")
            .FirstOrDefault(candidate => string.Equals((string)candidate.Attribute("Title"), listName, StringComparison.OrdinalIgnoreCase));
        if (list == null)
        {
            throw new ArgumentException("The list \"" + listName + "\" does not exist.");
        }

        return list;
    }

    private static XElement ListElement(XElement list)
    {
        return new XElement(Soap + "List", list.Attribute("Title"),
            new XElement(Soap + "Fields", list.Elements("Field").Select(field => new XElement(Soap + "Field",
                new XAttribute("ID", "{" + (string)field.Attribute("ID") + "}"),
                field.Attributes().Where(attribute => attribute.Name != "ID")))));
    }

    private static XmlNode ToXmlNode(XElement element)
    {
        XmlDocument document = new XmlDocument();
        document.Load(element.CreateReader());
        return document.DocumentElement;
    }
}
