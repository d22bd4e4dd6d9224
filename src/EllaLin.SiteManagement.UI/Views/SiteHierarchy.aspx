<%@ Page Language="C#" Inherits="EllaLin.SiteManagement.UI.Views.SiteHierarchy" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Site Hierarchy</title>
</head>
<body>
    <form id="SiteHierarchyForm" runat="server">
        <h1>Site Hierarchy</h1>
        <p>Apply the root web's settings to the checked webs.</p>
        <asp:TreeView ID="WebsTreeView" runat="server" ShowCheckBoxes="All" ShowLines="true" />
        <p>
            <asp:CheckBox ID="InheritThemeCheckBox" runat="server" Text="Inherit theme" /><br />
            <asp:CheckBox ID="InheritMasterPageCheckBox" runat="server" Text="Inherit master page" /><br />
            <asp:CheckBox ID="InheritLogoCheckBox" runat="server" Text="Inherit logo" />
        </p>
        <asp:Button ID="OkButton" runat="server" Text="OK" OnClick="OkButtonClick" />
    </form>
</body>
</html>
