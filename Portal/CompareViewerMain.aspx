<%@ Page Language="C#" AutoEventWireup="true" Inherits="CompareViewerMain" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
    <iframe name="gridFrame" src="CompareViewerGrid.aspx<%= HttpUtility.HtmlAttributeEncode(Request.Url.Query) %>" style="width:100%;height:760px;border:0"></iframe>
</form>
</body>
</html>
