using System.Web.UI;

namespace EllaLin.Platform.SharePoint.Ajax
{
    /// <summary>
    /// The ScriptManager that a web part adds to the page's form when the page has none.
    /// </summary>
    public class SafeScriptManager : ScriptManager
    {
    }
}
