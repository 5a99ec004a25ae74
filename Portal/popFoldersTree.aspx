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
    <h2><asp:Label ID="lblTitle" runat="server" /></h2>
    <table>
        <tr id="trselectroot" runat="server">
            <td><span id="lblRoot" runat="server"></span></td>
            <td><asp:TextBox ID="txtPath" runat="server" />
                <telerik:RadButton ID="btnGo" runat="server" /></td>
        </tr>
        <tr id="trgit" runat="server" visible="false">
            <td></td>
            <td><telerik:RadComboBox ID="cmbGit" runat="server" /></td>
        </tr>
    </table>
    <telerik:RadTreeView ID="rdFoldersTree" runat="server" />
    <telerik:RadButton ID="btnOk" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
</body>
</html>
