/*
 * Checks the text form of a business entity: the type's full name first, then each public property
 * as name, colon and value, with Null for a null value.
 */
using EllaLin.Platform.SharePoint.BusinessEntities;
using Xunit;

namespace EllaLin.SiteManagement.Tests
{
    public class BusinessEntityTests
    {
        [Fact]
        public void ToStringListsThePublicProperties()
        {
            string text = new SPMasterPage { MasterUrl = "/_catalogs/masterpage/v4.master" }.ToString();

            Assert.StartsWith("[ EllaLin.Platform.SharePoint.BusinessEntities.SPMasterPage { ", text);
            Assert.Contains("MasterUrl : /_catalogs/masterpage/v4.master ", text);
            Assert.Contains("CustomMasterUrl : Null ", text);
            Assert.Contains("Active : False ", text);
        }
    }
}
