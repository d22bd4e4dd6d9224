/*
 * Keeps one imaging SOAP client per service instance, created lazily on the first read of the
 * private property and reused on every later read.
 */
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceContract;
using EllaLin.Platform.SharePoint.ServiceModel.Client.ImagingProxy;
using EllaLin.Platform.SharePoint.BusinessEntities;

namespace EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation
{
    public class ImagingService
    {
        private ImagingSoapClient imagingProxyField;
        private ImagingSoapClient ImagingProxy
        {
            get
            {
                // The client is built only while the field is null, from the endpoint
                // configuration named by the constructor argument.
                if (imagingProxyField == null)
                {
                    imagingProxyField = new ImagingSoapClient("ImagingsSoap");
                }
                return imagingProxyField;
            }

        }
    }
}
