/*
 * Pairs each client script's registration name with the manifest resource name of its embedded
 * file.
 */
namespace EllaLin.Platform.SharePoint.Scripts
{
    public static class ScriptConstants
    {
        public const string JQueryScriptName = "jquery";

        /// <summary>
        /// ViewPageBase uses this value both as the include key and to look up the resource URL, so
        /// it must match the embedded file's full name exactly.
        /// </summary>
        public const string JQueryResourceName = "EllaLin.Platform.SharePoint.Scripts.jquery-1.4.2.js";

        public const string JQueryLoadMaskScriptName = "jquery.loadmask";

        public const string JQueryLoadMaskResourceName = "EllaLin.Platform.SharePoint.Scripts.jquery.loadmask.js";

        public const string TreeViewChechBoxBehaviorScriptName = "TreeViewChechBoxBehavior";

        public const string TreeViewChechBoxBehaviorResourceName = "EllaLin.Platform.SharePoint.Scripts.TreeViewChechBoxBehavior.js";

        public const string UpdatePanelBehaviorScriptName = "UpdatePanelLoadingBehavior";

        public const string UpdatePanelBehaviorResourceName = "EllaLin.Platform.SharePoint.Scripts.UpdatePanelLoadingBehavior.js";
    }
}
