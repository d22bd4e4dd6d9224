using System;
using System.Web.UI;

namespace EllaLin.Platform.SharePoint.Ajax
{
    /// <summary>
    /// Helper for the web parts that use ASP.NET AJAX on SharePoint.
    /// </summary>
    public static class AjaxHelper
    {
        private const string ScriptManagerTypeName = "System.Web.UI.ScriptManager, System.Web.Extensions, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";
        private const string SharePointFormOnSubmit = "return _spFormOnSubmitWrapper();";
        private const string PostBackFixScriptKey = "EllaLin.Platform.SharePoint.Ajax.FixSharePointPostBack";
        private const string PostBackFixScript = "_spOriginalFormAction = document.forms[0].action; _spSuppressFormOnSubmitWrapper = true;";

        /// <summary>
        /// Determines whether the ASP.NET AJAX library is installed on the server.
        /// </summary>
        public static bool IsAjaxInstalled()
        {
            return Type.GetType(ScriptManagerTypeName, false) != null;
        }

        /// <summary>
        /// Determines whether AJAX is enabled on the page: a ScriptManager is on it.
        /// </summary>
        /// <param name="page">The page.</param>
        public static bool IsAjaxEnabled(Page page)
        {
            return ScriptManager.GetCurrent(page) != null;
        }

        /// <summary>
        /// SharePoint's form submit wrapper cancels the second asynchronous post-back of an UpdatePanel:
        /// keeps the wrapper from cancelling the submit and remembers the form action that it resets.
        /// </summary>
        /// <param name="page">The page.</param>
        public static void FixSharePointPostBack(Page page)
        {
            if (page.Form != null)
            {
                if (page.Form.Attributes["onsubmit"] == SharePointFormOnSubmit)
                {
                    page.Form.Attributes["onsubmit"] = "_spFormOnSubmitWrapper();";
                }

                ScriptManager.RegisterStartupScript(page, typeof(AjaxHelper), PostBackFixScriptKey, PostBackFixScript, true);
            }
        }
    }
}
