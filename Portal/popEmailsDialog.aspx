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
    <span id="PageTitle" runat="server"></span>
    <h2><asp:Label ID="TitleLabel" runat="server" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="RecipientLabel" runat="server" /></td>
            <td><asp:TextBox ID="Emails" runat="server" />
                <telerik:RadButton ID="AddButton" runat="server" /></td>
        </tr>
        <tr>
            <td></td>
            <td><telerik:RadListBox ID="PageListBox" runat="server" />
                <telerik:RadButton ID="DeleteButton" runat="server" /></td>
        </tr>
    </table>
    <telerik:RadButton ID="OkButton" runat="server" />
    <telerik:RadButton ID="CancelButton" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
</body>
</html>
