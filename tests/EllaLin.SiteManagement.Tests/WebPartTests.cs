/*
 * Checks how the web part and presenter base classes report faults. A test web part points at a
 * user control that does not exist, puts itself on a bare Page and builds its child controls in
 * its constructor. Each test then reads the error text from the single error visualizer left among
 * those controls. An assembly-level collection orderer moves this collection to the end of the
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using EllaLin.Platform.SharePoint.Controls;
using EllaLin.Platform.SharePoint.MVP;
using EllaLin.Platform.SharePoint.WebParts;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("EllaLin.SiteManagement.Tests.WebPartTestsLast", "EllaLin.SiteManagement.Tests")]

namespace EllaLin.SiteManagement.Tests
{
    /// <summary>
    /// Runs WebPartTests after the others: once a Page starts System.Web in the test domain, Mono's
    /// ConfigurationManager reads the web configuration and no longer finds app.config's ListsSoap endpoint.
    /// </summary>
    public class WebPartTestsLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            // OrderBy on a bool key puts false before true, so collections ending in
            // ".WebPartTests" run last and the rest keep their relative order, since OrderBy is
            // stable.
            return testCollections.OrderBy(collection => collection.DisplayName.EndsWith("." + nameof(WebPartTests)));
        }
    }

    /// <summary>
    /// The web part and presenter base classes, up to the web part's child controls: Mono cannot render a WebPart.
    /// </summary>
    public class WebPartTests
    {
        private class MissingUserControlWebPart : UserControlWebPart<UserControlBase>
        {
            public MissingUserControlWebPart(bool ajaxEnabled)
            {
                this.AjaxEnabled = ajaxEnabled;
                this.UserControlPath = "~/_controltemplates/Missing.ascx";
                // The Page must be set before EnsureChildControls, because building the children
                // here is what produces the fault, so each instance is finished when the
                // constructor returns.
                this.Page = new Page();
                this.EnsureChildControls();
            }

            public string ErrorMessage
            {
                get
                {
                    // Both the fault status and a single visualizer child are required, so a part
                    // that built any other control fails the test instead of returning text.
                    Assert.Equal(WebPartStatus.Fault, this.Status);
                    return Assert.IsType<ErrorVisualizerControl>(Assert.Single(this.Controls.Cast<Control>())).Text;
                }
            }
        }

        private class FailingPresenter : PresenterBase
        {
            public FailingPresenter(ErrorVisualizerControl errorVisualizer)
                : base(errorVisualizer)
            {
                // The exception is handed to the base class during construction, and the call must
                // return true, meaning it was handled.
                Assert.True(this.HandlePresentationModelException(new InvalidOperationException("The model failed.")));
            }
        }

        [Fact]
        public void AUserControlThatFailsToLoadIsShownAsAFault()
        {
            // Only non-emptiness is checked, so the test does not depend on the wording of the
            // load error.
            Assert.NotEmpty(new MissingUserControlWebPart(false).ErrorMessage);
        }

        [Fact]
        public void AjaxEnabledWithoutAScriptManagerIsShownAsAFault()
        {
            Assert.Equal("The ajax enabled is used but the ajax library have not be enabled. Set the EnableAjax property.",
                new MissingUserControlWebPart(true).ErrorMessage);
        }

        [Fact]
        public void PresenterShowsTheModelErrorInItsVisualizer()
        {
            ErrorVisualizerControl errorVisualizer = new ErrorVisualizerControl();

            // The constructor does all the work, so the presenter instance is discarded and the
            // result is read from the visualizer.
            new FailingPresenter(errorVisualizer);

            Assert.Equal("The model failed.", errorVisualizer.Text);
        }
    }
}
