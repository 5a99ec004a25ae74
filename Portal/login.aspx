<%@ Page Language="C#" AutoEventWireup="true" Inherits="LoginNew" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sign in</title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <div class="login">
        <h2 id="lblLogin" runat="server"></h2>
        <asp:RadioButtonList ID="rblLoginOptions" runat="server">
            <asp:ListItem Value="0" />
            <asp:ListItem Value="1" Selected="True" />
        </asp:RadioButtonList>
        <div id="dummy" runat="server"></div>
        <table>
            <tr>
                <td><span id="lblUserName" runat="server"></span></td>
                <td><asp:TextBox ID="txtUserName" runat="server" />
                    <asp:CustomValidator ID="rqfUserName" runat="server" ControlToValidate="txtUserName" ValidateEmptyText="true" ClientValidationFunction="requiredField" Display="Dynamic" />
                    <asp:CustomValidator ID="cvUserName" runat="server" ControlToValidate="txtUserName" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><span id="lblPassword" runat="server"></span></td>
                <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
                    <asp:CustomValidator ID="rqfPassword" runat="server" ControlToValidate="txtPassword" ValidateEmptyText="true" ClientValidationFunction="requiredField" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><span id="lblDomain" runat="server"></span></td>
                <td><telerik:RadComboBox ID="cmbDomain" runat="server" /></td>
            </tr>
            <tr id="trremember" runat="server">
                <td colspan="2"><asp:CheckBox ID="chkRemember" runat="server" /></td>
            </tr>
        </table>
        <telerik:RadButton ID="btnLogin" runat="server" OnClick="btnLogin_Click" />
        <telerik:RadButton ID="btnOptions" runat="server" AutoPostBack="false" OnClientClicked="toggleOptions" />
        <div id="lblError" runat="server" class="error" visible="false"></div>
        <a id="lnkForgotPassword" runat="server" href="ForgotPassword.aspx"></a>
        <a id="lnkCreateAccount" runat="server" href="Registration.aspx"></a>
    </div>
    </form>
</body>
</html>
