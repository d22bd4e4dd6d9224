using System.Web.UI;
using EllaLin.Platform.SharePoint.Scripts;

// The scripts that the assembly serves as web resources.
[assembly: WebResource(ScriptConstants.JQueryResourceName, "text/javascript")]
