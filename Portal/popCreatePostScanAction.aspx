<%@ Page Language="C#" AutoEventWireup="true" Inherits="popCreatePostScanAction" %>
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
                <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
                <asp:CustomValidator ID="cvName" runat="server" ControlToValidate="txtName" Display="Dynamic" /></td>
        </tr>
        <tr>
            <td><span id="lblCommand" runat="server"></span></td>
            <td><asp:TextBox ID="txtCommand" runat="server" />
                <telerik:RadComboBox ID="CommandList" runat="server" />
                <asp:RequiredFieldValidator ID="rqfCommand" runat="server" ControlToValidate="txtCommand" Display="Dynamic" />
                <asp:CustomValidator ID="cvCommand" runat="server" ControlToValidate="txtCommand" Display="Dynamic" OnServerValidate="ServerValidation" /></td>
        </tr>
        <tr>
            <td><span id="lbArgument" runat="server"></span></td>
            <td><asp:TextBox ID="txtArgument" runat="server" />
                <telerik:RadComboBox ID="ArgsDropDownList" runat="server" /></td>
        </tr>
        <tr>
            <td><span id="lblType" runat="server"></span></td>
            <td><telerik:RadComboBox ID="typeList" runat="server" /></td>
        </tr>
    </table>
    <telerik:RadButton ID="btnCreateSourceAction" runat="server" OnClick="btnCreateSourceAction_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
</body>
</html>
