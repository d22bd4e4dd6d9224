using System;
using EllaLin.Platform.SharePoint.Properties;

namespace EllaLin.Platform.SharePoint.Ajax.Exceptions
{
    /// <summary>
    /// Thrown when a web part uses AJAX and no ScriptManager enables AJAX on the page.
    /// </summary>
    public class AjaxNotEnabledException : Exception
    {
        public AjaxNotEnabledException()
            : base(Resources.RES_AjaxNotEnabledErrorMessage)
        {
        }
    }
}
