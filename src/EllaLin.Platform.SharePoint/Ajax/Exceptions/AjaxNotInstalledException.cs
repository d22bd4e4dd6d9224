using System;
using EllaLin.Platform.SharePoint.Properties;

namespace EllaLin.Platform.SharePoint.Ajax.Exceptions
{
    /// <summary>
    /// Thrown when a web part uses AJAX and AJAX is not installed on the server.
    /// </summary>
    public class AjaxNotInstalledException : Exception
    {
        public AjaxNotInstalledException()
            : base(Resources.RES_AjaxNotInstalledErrorMessage)
        {
        }
    }
}
