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
    <uc:windowControl ID="wnd1" runat="server" />
    <asp:HyperLink ID="TopCreateAccountHyperLink" runat="server" NavigateUrl="login.aspx" />
    <span id="lblPageTitle" runat="server"></span>
    <telerik:RadAjaxManager ID="PageAjaxManager" runat="server" />
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <div id="TitleDiv" runat="server"></div>
    <div id="LeftDiv" runat="server"></div>
    <div id="HtmlDiv" runat="server"></div>
    <div id="ErrorDiv" runat="server"></div>
    <asp:Label ID="EmailLabel" runat="server" />
    <asp:TextBox ID="EmailTextBox" runat="server" />
    <asp:RegularExpressionValidator ID="EmailTextBoxRegularExpressionValidator" runat="server" ControlToValidate="EmailTextBox" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="EmailTextBoxRequiredFieldValidator" runat="server" ControlToValidate="EmailTextBox" Display="Dynamic" />
    <telerik:RadCaptcha ID="FormCaptcha" runat="server" />
    <asp:TextBox ID="CaptchaTxt" runat="server" />
    <asp:RequiredFieldValidator ID="CaptchaTxtValidator" runat="server" ControlToValidate="CaptchaTxt" Display="Dynamic" />
    <telerik:RadButton ID="SendButton" runat="server" OnClick="SendButton_Click" />
</form>
</body>
</html>
