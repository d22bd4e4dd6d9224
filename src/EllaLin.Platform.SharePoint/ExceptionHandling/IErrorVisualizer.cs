/*
 * Contract for showing either a default error message or a given one.
 */
namespace EllaLin.Platform.SharePoint.ExceptionHandling
{
    public interface IErrorVisualizer
    {
        void ShowDefaultErrorMessage();

        void ShowErrorMessage(string message);
    }
}
