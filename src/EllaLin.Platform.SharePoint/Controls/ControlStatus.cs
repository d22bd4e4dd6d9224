/*
 * The two states a control can report: normal or faulted.
 */
namespace EllaLin.Platform.SharePoint.Controls
{
    public enum ControlStatus
    {
        Ok,
        Fault
    }
}
