using System.ServiceModel;
using System.Xml;

namespace EllaLin.Platform.SharePoint.ServiceModel.Client.ListsProxy
{
    /// <summary>
    /// Contract of SharePoint's Lists web service (_vti_bin/Lists.asmx).
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.microsoft.com/sharepoint/soap/", ConfigurationName = "ListsProxy.ListsSoap")]
    public interface ListsSoap
    {
        [OperationContract(Action = "http://schemas.microsoft.com/sharepoint/soap/GetList", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        XmlElement GetList(string listName);

        [OperationContract(Action = "http://schemas.microsoft.com/sharepoint/soap/GetListAndView", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        XmlElement GetListAndView(string listName, string viewName);
    }

    /// <summary>
    /// WCF client of SharePoint's Lists web service.
    /// </summary>
    public class ListsSoapClient : ClientBase<ListsSoap>, ListsSoap
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListsSoapClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The name of the client endpoint in the configuration file.</param>
        public ListsSoapClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Gets the list schema: its fields and properties.
        /// </summary>
        /// <param name="listName">The list name.</param>
        public XmlElement GetList(string listName)
        {
            return this.Channel.GetList(listName);
        }

        /// <summary>
        /// Gets the list schema and the view schema.
        /// </summary>
        /// <param name="listName">The list name.</param>
        /// <param name="viewName">The view name.</param>
        public XmlElement GetListAndView(string listName, string viewName)
        {
            return this.Channel.GetListAndView(listName, viewName);
        }
    }
}
