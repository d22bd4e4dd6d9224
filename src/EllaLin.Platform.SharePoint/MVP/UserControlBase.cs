using System.Web.UI;

namespace EllaLin.Platform.SharePoint.MVP
{
    /// <summary>
    /// Base class of the user controls that a UserControlWebPart loads and hosts.
    /// </summary>
    public class UserControlBase : UserControl
    {
    }
}
