<%@ Page Language="C#" AutoEventWireup="true" Inherits="popCreateNewGroup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <telerik:RadScriptManager ID="RadScriptManager1" runat="server" EnablePageMethods="true" />
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <h2 id="lblTitle" runat="server"></h2>
    <asp:Panel ID="pnlMain" runat="server">
    <table>
        <tr><td><span id="lblName" runat="server"></span></td>
            <td><asp:TextBox ID="txtName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revName" runat="server" ControlToValidate="txtName" Display="Dynamic" ValidationExpression="[^&lt;&gt;]{1,100}" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkAllowActions" runat="server" Visible="false" /></td></tr>
    </table>
    <telerik:RadButton ID="btnCreate" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    </asp:Panel>
    <asp:Panel ID="pnlError" runat="server">
    <p id="lblError" runat="server"></p>
    <telerik:RadButton ID="btnOk" runat="server" />
    </asp:Panel>
</form>
</body>
</html>
