<%@ Page Language="C#" Inherits="Microsoft.SharePoint.WebControls.LayoutsPageBase" %>
<%-- Stand-in for SharePoint's Site Settings page, where the Site Hierarchy page's redirect lands. --%>
<!DOCTYPE html>
<html>
<head><title>Site Settings</title></head>
<body><h1><%: Web.Title %></h1></body>
</html>
