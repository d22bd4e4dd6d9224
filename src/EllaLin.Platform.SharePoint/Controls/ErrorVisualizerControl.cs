using System.Web;
using System.Web.UI.WebControls;
using EllaLin.Platform.SharePoint.ExceptionHandling;

namespace EllaLin.Platform.SharePoint.Controls
{
    /// <summary>
    /// Shows an error message in place of a faulted web part.
    /// </summary>
    public class ErrorVisualizerControl : Label, IErrorVisualizer
    {
        private const string DefaultErrorMessage = "An unexpected error has occurred.";

        public void ShowDefaultErrorMessage()
        {
            this.ShowErrorMessage(DefaultErrorMessage);
        }

        public void ShowErrorMessage(string message)
        {
            this.Text = HttpUtility.HtmlEncode(message);
        }
    }
}
