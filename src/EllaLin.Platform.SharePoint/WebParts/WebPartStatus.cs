/*
 * Declares a two-state status, Ok or Fault, for the web parts namespace.
 */
namespace EllaLin.Platform.SharePoint.WebParts
{
	public enum WebPartStatus
	{
		Ok,
		Fault,
	}
}
