using System;
using System.Collections.Generic;
using System.Web.UI;

namespace EllaLin.Platform.SharePoint.Controls
{
    /// <summary>
    /// Create a client script extender that references an 
    /// extender behavior control.
    /// </summary>
    public abstract class ExtenderControlBase : ExtenderControl
    {
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }
        protected abstract override IEnumerable<ScriptDescriptor> GetScriptDescriptors(System.Web.UI.Control targetControl);
        protected abstract override IEnumerable<ScriptReference> GetScriptReferences();
    }
}
