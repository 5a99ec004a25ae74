<%@ Page Language="C#" AutoEventWireup="true" Inherits="popFoldersTree" %>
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
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadButton ID="btnGo" runat="server" />
    <telerik:RadButton ID="btnOk" runat="server" />
    <telerik:RadComboBox ID="cmbGit" runat="server" />
    <span id="lblRoot" runat="server"></span>
    <asp:Label ID="lblTitle" runat="server" />
    <telerik:RadTreeView ID="rdFoldersTree" runat="server" />
    <table><tr id="trgit" runat="server"><td></td></tr></table>
    <table><tr id="trselectroot" runat="server"><td></td></tr></table>
    <asp:TextBox ID="txtPath" runat="server" />
</form>
</body>
</html>
