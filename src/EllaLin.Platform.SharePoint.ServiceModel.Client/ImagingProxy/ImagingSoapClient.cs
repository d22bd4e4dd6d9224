namespace EllaLin.Platform.SharePoint.ServiceModel.Client.ImagingProxy
{
    /// <summary>
    /// Client of SharePoint's Imaging web service. ImagingService creates it and calls none of its operations yet.
    /// </summary>
    public class ImagingSoapClient
    {
        private string endpointConfigurationName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImagingSoapClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The name of the client endpoint in the configuration file.</param>
        public ImagingSoapClient(string endpointConfigurationName)
        {
            this.endpointConfigurationName = endpointConfigurationName;
        }
    }
}
