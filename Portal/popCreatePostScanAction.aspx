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
    <telerik:RadComboBox ID="ArgsDropDownList" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadButton ID="btnCreateSourceAction" runat="server" OnClick="btnCreateSourceAction_Click" />
    <telerik:RadComboBox ID="CommandList" runat="server" />
    <asp:CustomValidator ID="cvCommand" runat="server" ControlToValidate="txtCommand" Display="Dynamic" OnServerValidate="ServerValidation" />
    <asp:CustomValidator ID="cvName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
    <span id="lbArgument" runat="server"></span>
    <span id="lblCommand" runat="server"></span>
    <span id="lblFName" runat="server"></span>
    <asp:Label ID="lblPageTitle" runat="server" />
    <span id="lblType" runat="server"></span>
    <asp:RequiredFieldValidator ID="rqfCommand" runat="server" ControlToValidate="txtCommand" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
    <asp:TextBox ID="txtArgument" runat="server" />
    <asp:TextBox ID="txtCommand" runat="server" />
    <asp:TextBox ID="txtName" runat="server" />
    <telerik:RadComboBox ID="typeList" runat="server" />
</form>
</body>
</html>
