/*
 * Holds the path of the _layouts settings page as a compile-time constant.
 */
namespace EllaLin.Platform.SharePoint.Web
{
	public static class PageUrlConstants
	{
		#region Public Constants
		public const string WebSettings = "/_layouts/settings.aspx";
		#endregion
	}
}
