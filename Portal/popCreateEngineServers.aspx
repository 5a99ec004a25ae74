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
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadButton ID="btnCreateEngine" runat="server" OnClick="btnCreateEngine_Click" />
    <asp:CustomValidator ID="casUri" runat="server" ControlToValidate="txtUri" Display="Dynamic" OnServerValidate="IsValidUri" />
    <span id="lblFName" runat="server"></span>
    <asp:Label ID="lblPageTitle" runat="server" />
    <span id="lblURI" runat="server"></span>
    <asp:RequiredFieldValidator ID="rqfCommand" runat="server" ControlToValidate="txtUri" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
    <asp:TextBox ID="txtName" runat="server" />
    <asp:TextBox ID="txtUri" runat="server" />
</form>
</body>
</html>
