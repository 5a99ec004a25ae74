<%@ Page Language="C#" AutoEventWireup="true" Inherits="ForgotPassword" %>
<%@ Register TagPrefix="uc" TagName="windowControl" Src="~/windowControl.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <telerik:RadScriptManager ID="RadScriptManager1" runat="server" EnablePageMethods="true" />
    <telerik:RadAjaxManager ID="PageAjaxManager" runat="server" />
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <h2 id="lblPageTitle" runat="server"></h2>
    <div id="TitleDiv" runat="server"></div>
    <div id="LeftDiv" runat="server"></div>
    <div id="HtmlDiv" runat="server"></div>
    <div id="ErrorDiv" runat="server"></div>
    <table>
        <tr><td><asp:Label ID="EmailLabel" runat="server" /></td>
            <td><asp:TextBox ID="EmailTextBox" runat="server" />
                <asp:RequiredFieldValidator ID="EmailTextBoxRequiredFieldValidator" runat="server" ControlToValidate="EmailTextBox" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="EmailTextBoxRegularExpressionValidator" runat="server" ControlToValidate="EmailTextBox" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" /></td></tr>
        <tr><td></td><td><telerik:RadCaptcha ID="FormCaptcha" runat="server" />
                <asp:TextBox ID="CaptchaTxt" runat="server" Visible="false" />
                <asp:RequiredFieldValidator ID="CaptchaTxtValidator" runat="server" ControlToValidate="CaptchaTxt" Display="Dynamic" Visible="false" /></td></tr>
    </table>
    <telerik:RadButton ID="SendButton" runat="server" OnClick="SendButton_Click" />
    <p><asp:HyperLink ID="TopCreateAccountHyperLink" runat="server" NavigateUrl="login.aspx" /></p>
    <uc:windowControl ID="wnd1" runat="server" />
</form>
</body>
</html>
