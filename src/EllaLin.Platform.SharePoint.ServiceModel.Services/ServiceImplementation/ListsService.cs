using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using EllaLin.Platform.Core.Xml;
using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.ServiceModel.Client.ListsProxy;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract;

namespace EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation
{
    public class ListsService : IListsService
    {
        /// <summary>
        /// Nome dell'attributo che specifica il nome visualizzato di un campo SPField.
        /// </summary>
        private const string FieldDisplayNameAttributeTag = "DisplayName";

        /// <summary>
        /// Nome dell'elemento Field.
        /// </summary>
        private const string FieldElementTag = "Field";

        /// <summary>
        /// Nome dell'attributo che specifica l'id di un campo SPField.
        /// </summary>
        private const string FieldIdAttributeTag = "ID";

        /// <summary>
        /// Nome dell'attributo che specifica il nome di un campo SPField.
        /// </summary>
        private const string FieldNameAttributeTag = "Name";

        /// <summary>
        /// Nome dell'elemento che specifica un riferimento di campo in una vista di lista.
        /// </summary>
        private const string FieldRefElementTag = "FieldRef";

        /// <summary>
        /// Nome dell'attributo che specifica lo static name di un campo SPField.
        /// </summary>
        private const string FieldStaticNameAttributeTag = "StaticName";

        /// <summary>
        /// Nome dell'attributo che specifica il tipo di un campo SPField.
        /// </summary>
        private const string FieldTypeAttributeTag = "Type";

        /// <summary>
        /// Nome dell'attributo che specifica l'intestazione del namespace SharepointSOAP.
        /// </summary>
        private const string SharepointNamespace = "http://schemas.microsoft.com/sharepoint/soap/";

        /// <summary>
        /// Nome dell'elemento che specifica una ListView.
        /// </summary>
        private const string ViewElementTag = "View";

        /// <summary>
        /// Nome dell'elemento che specifica i campi di una vista lista.
        /// </summary>
        private const string ViewFieldsElementTag = "ViewFields";

        /// <summary>
        /// ListsProxy.
        /// </summary>
        private ListsSoapClient listsProxyField;

        /// <summary>
        /// ListsProxy
        /// </summary>
        private ListsSoapClient ListsProxy
        {
            get
            {
                if (listsProxyField == null)
                {
                    listsProxyField = new ListsSoapClient("ListsSoap");
                }
                return listsProxyField;
            }

        }

        /// <summary>
        /// Chiude il ListsProxy, o lo interrompe se il canale è in errore, così che l'uso successivo ne apra uno nuovo.
        /// </summary>
        private void CloseListsProxy()
        {
            if (listsProxyField != null)
            {
                if (listsProxyField.State == CommunicationState.Faulted)
                {
                    listsProxyField.Abort();
                }
                else
                {
                    listsProxyField.Close();
                }
                listsProxyField = null;
            }
        }

        /// <summary>
        /// Ritorna una collection dei campi associati alla lista passata come parametro.
        /// </summary>
        /// <returns></returns>
        public SPFieldConfigurationCollection GetSPFieldsByListName(string listName)
        {
            if (string.IsNullOrEmpty(listName))
            {
                throw new ArgumentNullException("listName");
            }

            SPFieldConfigurationCollection resultFields = new SPFieldConfigurationCollection();

            try
            {
                XmlElement resultFieldsElement = ListsProxy.GetList(listName);
                XElement resultFieldsXml = resultFieldsElement.ToXElement();

                IEnumerable<XElement> fieldElements = resultFieldsXml
                            .Descendants(XName.Get(FieldElementTag, SharepointNamespace))
                            .Where(filter => filter.Attribute(XName.Get(FieldIdAttributeTag)) != null);

                foreach (XElement field in fieldElements)
                {
                    resultFields.Add(new SPFieldConfiguration
                    {
                        DisplayName = field.Attribute(XName.Get(FieldDisplayNameAttributeTag)).Value,
                        Id = new Guid(field.Attribute(XName.Get(FieldIdAttributeTag)).Value),
                        Key = field.Attribute(XName.Get(FieldStaticNameAttributeTag)).Value,
                        Name = field.Attribute(XName.Get(FieldNameAttributeTag)).Value,
                        Type = field.Attribute(XName.Get(FieldTypeAttributeTag)).Value
                    });
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                CloseListsProxy();
            }

            return resultFields;
        }

        /// <summary>
        /// Ritorna una collection dei campi associati alla vista della lista passata come parametro.
        /// </summary>
        /// <param name="listName">The list name.</param>
        /// <param name="viewName">Name of the view.</param>
        /// <returns></returns>
        public SPFieldConfigurationCollection GetSPFieldsByViewName(string listName, string viewName)
        {
            if (string.IsNullOrEmpty(listName))
            {
                throw new ArgumentNullException("listName");
            }

            if (string.IsNullOrEmpty(viewName))
            {
                throw new ArgumentNullException("viewName");
            }

            SPFieldConfigurationCollection resultFields = new SPFieldConfigurationCollection();

            try
            {
                XmlElement resultFieldsElement = ListsProxy.GetListAndView(listName, viewName);
                XElement resultFieldsXml = resultFieldsElement.ToXElement();

                IEnumerable<XElement> fieldElements = resultFieldsXml
                            .Descendants(XName.Get(FieldElementTag, SharepointNamespace))
                            .Where(filter => filter.Attribute(XName.Get(FieldIdAttributeTag)) != null);

                foreach (XElement field in fieldElements)
                {
                    resultFields.Add(new SPFieldConfiguration
                    {
                        DisplayName = field.Attribute(XName.Get(FieldDisplayNameAttributeTag)).Value,
                        Id = new Guid(field.Attribute(XName.Get(FieldIdAttributeTag)).Value),
                        Key = field.Attribute(XName.Get(FieldStaticNameAttributeTag)).Value,
                        Name = field.Attribute(XName.Get(FieldNameAttributeTag)).Value,
                        Type = field.Attribute(XName.Get(FieldTypeAttributeTag)).Value
                    });
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                CloseListsProxy();
            }

            return resultFields;
        }

        /// <summary>
        /// Ritorna la configurazione della vista della lista passata come parametro.
        /// </summary>
        public SPListViewConfiguration GetSPListView(string listName, string viewName)
        {
            if (string.IsNullOrEmpty(listName))
            {
                throw new ArgumentNullException("listName");
            }

            if (string.IsNullOrEmpty(viewName))
            {
                throw new ArgumentNullException("viewName");
            }

            SPListViewConfiguration listView = new SPListViewConfiguration();

            try
            {
                XmlElement resultFieldsElement = ListsProxy.GetListAndView(listName, viewName);
                XElement resultFieldsXml = resultFieldsElement.ToXElement();

                IEnumerable<XElement> fieldElements = resultFieldsXml.Descendants(XName.Get(FieldElementTag, SharepointNamespace))
                                .Where(filter => filter.Attribute(XName.Get(FieldIdAttributeTag)) != null);

                foreach (XElement field in fieldElements)
                {
                    listView.Columns.Add(new SPColumnConfiguration
                    {
                        DisplayName = field.Attribute(XName.Get(FieldDisplayNameAttributeTag)).Value,
                        Id = new Guid(field.Attribute(XName.Get(FieldIdAttributeTag)).Value),
                        Key = field.Attribute(XName.Get(FieldStaticNameAttributeTag)).Value,
                        Name = field.Attribute(XName.Get(FieldNameAttributeTag)).Value,
                        Type = field.Attribute(XName.Get(FieldTypeAttributeTag)).Value
                    });

                }

                XElement viewElement = resultFieldsXml.Element(XName.Get(ViewElementTag, SharepointNamespace));
                XElement viewFieldsElement = viewElement.Element(XName.Get(ViewFieldsElementTag, SharepointNamespace));
                IEnumerable<XElement> viewFieldElements = viewFieldsElement.Descendants(XName.Get(FieldRefElementTag, SharepointNamespace));

                // setto l'ordine di visualizzazione delle colonne della vista
                int count = 1;
                foreach (XElement viewFieldElement in viewFieldElements)
                {
                    string fieldReference = viewFieldElement.Attribute(XName.Get(FieldNameAttributeTag)).Value;
                    SPColumnConfiguration column = listView.Columns
                                                    .Where(filter => filter.Name == fieldReference)
                                                    .FirstOrDefault();

                    if (column != null)
                    {
                        column.Order = count++;
                    }
                }

                // tiro via le colonne che non sono nella vista
                listView.Columns.RemoveAll(filter => filter.Order == 0);

                // riordino le colonne
                IOrderedEnumerable<SPColumnConfiguration> orderedList =
                                listView.Columns.OrderBy(filter => filter.Order);

                listView.Columns = new SPColumnConfigurationCollection();
                listView.Columns.AddRange(orderedList);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                CloseListsProxy();
            }

            return listView;
        }
    }
}
