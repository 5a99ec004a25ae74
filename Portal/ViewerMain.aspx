<%@ Page Language="C#" AutoEventWireup="true" Inherits="ViewerMain" %>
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
    <telerik:RadSplitter ID="mainSplitter" runat="server" Width="100%" Height="760px"><telerik:RadPane ID="treePane" runat="server"><iframe name="treeFrame" src="ViewerTree.aspx<%= HttpUtility.HtmlAttributeEncode(Request.Url.Query) %>" style="width:100%;height:100%;border:0"></iframe></telerik:RadPane><telerik:RadPane ID="gridPane" runat="server"><iframe name="gridFrame" src="ViewerGrid.aspx<%= HttpUtility.HtmlAttributeEncode(Request.Url.Query) %>" style="width:100%;height:100%;border:0"></iframe></telerik:RadPane><telerik:RadPane ID="pathPane" runat="server"><iframe name="pathFrame" src="ViewerPath.aspx<%= HttpUtility.HtmlAttributeEncode(Request.Url.Query) %>" style="width:100%;height:100%;border:0"></iframe></telerik:RadPane><telerik:RadPane ID="codePane" runat="server"><iframe name="codeFrame" src="ViewerCode.aspx<%= HttpUtility.HtmlAttributeEncode(Request.Url.Query) %>" style="width:100%;height:100%;border:0"></iframe></telerik:RadPane></telerik:RadSplitter>
</form>
</body>
</html>
