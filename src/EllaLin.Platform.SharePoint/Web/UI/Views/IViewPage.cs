/*
 * Declares the base view contract, which exposes a single read-only SharePoint SPWeb.
 */
using Microsoft.SharePoint;

namespace EllaLin.Platform.SharePoint.Web.UI.Views
{
	public interface IViewPage
	{
		#region Readonly Variables
		SPWeb Web { get; }
		#endregion
	}
}
