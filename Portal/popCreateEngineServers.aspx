<%@ Page Language="C#" AutoEventWireup="true" Inherits="popCreateEngineServers" %>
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
    <h2><asp:Label ID="lblPageTitle" runat="server" /></h2>
    <table>
        <tr>
            <td><span id="lblFName" runat="server"></span></td>
            <td><asp:TextBox ID="txtName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtName" Display="Dynamic" /></td>
        </tr>
        <tr>
            <td><span id="lblURI" runat="server"></span></td>
            <td><asp:TextBox ID="txtUri" runat="server" />
                <asp:RequiredFieldValidator ID="rqfCommand" runat="server" ControlToValidate="txtUri" Display="Dynamic" />
                <asp:CustomValidator ID="casUri" runat="server" ControlToValidate="txtUri" Display="Dynamic" OnServerValidate="IsValidUri" /></td>
        </tr>
    </table>
    <telerik:RadButton ID="btnCreateEngine" runat="server" OnClick="btnCreateEngine_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
</body>
</html>
