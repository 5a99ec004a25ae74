<%@ Page Language="C#" AutoEventWireup="true" Inherits="popEmailsDialog" %>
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
    <telerik:RadButton ID="AddButton" runat="server" />
    <telerik:RadButton ID="CancelButton" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadButton ID="DeleteButton" runat="server" />
    <asp:TextBox ID="Emails" runat="server" />
    <telerik:RadButton ID="OkButton" runat="server" />
    <telerik:RadListBox ID="PageListBox" runat="server" />
    <span id="PageTitle" runat="server"></span>
    <asp:Label ID="RecipientLabel" runat="server" />
    <asp:Label ID="TitleLabel" runat="server" />
</form>
</body>
</html>
