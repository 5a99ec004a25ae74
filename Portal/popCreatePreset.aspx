<%@ Page Language="C#" AutoEventWireup="true" Inherits="popCreatePreset" %>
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
    <telerik:RadScriptBlock ID="radScrBlck1" runat="server" />
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <asp:Panel ID="pnlMain" runat="server">
        <h2><asp:Literal ID="lblPageTitle" runat="server" /></h2>
        <table>
            <tr>
                <td><span id="lblFName" runat="server"></span></td>
                <td><asp:TextBox ID="txtName" runat="server" />
                    <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
                    <asp:CustomValidator ID="casName" runat="server" ControlToValidate="txtName" Display="Dynamic" OnServerValidate="IsValidPresetName" /></td>
            </tr>
        </table>
        <telerik:RadButton ID="btnCreateSourceAction" runat="server" OnClick="btnCreatePreset_Click" />
        <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    </asp:Panel>
</form>
</body>
</html>
