/*
 * Tests ListsService against the front end's Contacts list. A view's columns must come back in the
 * view's order with their display names and ids, and an empty or null name must be refused with
 * ArgumentNullException.
 */
using System;
using System.Linq;
using EllaLin.Platform.SharePoint.BusinessEntities;
using EllaLin.Platform.SharePoint.ServiceModel.Services.ServiceImplementation;
using Xunit;

namespace EllaLin.SiteManagement.Tests
{
    /// <summary>
    /// ListsService through ListsSoapClient and the front end's Lists.asmx (the sample's Contacts list).
    /// </summary>
    [Collection("FrontEnd")]
    public class ListsServiceTests
    {
        [Fact]
        public void ListViewHoldsOnlyTheViewsColumnsInTheViewsOrder()
        {
            ListsService lists = new ListsService();

            SPListViewConfiguration view = lists.GetSPListView("Contacts", "Phone list");

            Assert.Equal(new[] { "WorkPhone", "FirstName", "Title" }, view.Columns.Select(column => column.Name));
            // Order counts from 1 in the view's order, not from 0.
            Assert.Equal(new[] { 1, 2, 3 }, view.Columns.Select(column => column.Order));
            Assert.Equal("Business Phone", view.Columns[0].DisplayName);
            Assert.Equal(new Guid("4b014147-7377-49fd-a556-f76da192d8b2"), view.Columns[0].Id);
            // Both counts are 5 although the view shows 3 columns. So the by-view call is expected
            // to return all of the list's fields, not only the view's columns.
            Assert.Equal(5, lists.GetSPFieldsByListName("Contacts").Count);
            Assert.Equal(5, lists.GetSPFieldsByViewName("Contacts", "Phone list").Count);
        }

        [Fact]
        public void AnEmptyNameIsRefused()
        {
            ListsService lists = new ListsService();

            Assert.Throws<ArgumentNullException>(() => lists.GetSPFieldsByListName(string.Empty));
            Assert.Throws<ArgumentNullException>(() => lists.GetSPFieldsByViewName("Contacts", null));
            Assert.Throws<ArgumentNullException>(() => lists.GetSPListView(string.Empty, "Phone list"));
        }
    }
}
