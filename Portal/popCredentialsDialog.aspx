<%@ Page Language="C#" AutoEventWireup="true" Inherits="popCredentialsDialog" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="PageScriptManager" runat="server" EnablePageMethods="true" />
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <telerik:RadAjaxPanel ID="PageAjaxPanel" runat="server">
        <div id="Container" runat="server">
            <h2><asp:Label ID="TitleLabel" runat="server" /></h2>
            <asp:TextBox ID="PathTextBox" runat="server" style="display:none" />
            <div id="ErrorDiv" runat="server"></div>
            <table>
                <tr>
                    <td><asp:Label ID="UserNameLabel" runat="server" /></td>
                    <td><asp:TextBox ID="UserNameTextBox" runat="server" />
                        <asp:RequiredFieldValidator ID="UserNameTextBoxRequiredFieldValidator" runat="server" ControlToValidate="UserNameTextBox" Display="Dynamic" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="PasswordLabel" runat="server" /></td>
                    <td><asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" />
                        <asp:RequiredFieldValidator ID="rqfPwd" runat="server" ControlToValidate="PasswordTextBox" Display="Dynamic" /></td>
                </tr>
            </table>
            <telerik:RadButton ID="OkButton" runat="server" OnClick="LoginButton_Click" />
            <telerik:RadButton ID="CancelButton" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
        </div>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxLoadingPanel ID="PageLoadingPanel" runat="server"><asp:Image ID="LoadingImage" runat="server" /></telerik:RadAjaxLoadingPanel>
</form>
</body>
</html>
