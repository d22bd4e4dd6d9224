/*
 * Declares a presenter contract with one parameterless request-handling entry point.
 */
using EllaLin.SiteManagement.UI.Views;

namespace EllaLin.SiteManagement.UI.Presenters
{
	public interface ISiteHierarchyPresenter
	{
		#region Methods
		void ProcessRequest();
		#endregion
	}
}
