<%@ Page Language="C#" AutoEventWireup="true" Inherits="popSourceControlSettingsDialog" %>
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
    <asp:Label ID="RepositoriesLabel" runat="server" />
    <telerik:RadComboBox ID="RepositoriesDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RepositoriesDropDownList_SelectedIndexChanged1"><Items><telerik:RadComboBoxItem Value="1" Text="TFS" /><telerik:RadComboBoxItem Value="2" Text="SVN" /><telerik:RadComboBoxItem Value="3" Text="GIT" /><telerik:RadComboBoxItem Value="4" Text="CVS" /></Items></telerik:RadComboBox>
    <asp:Label ID="ConnectionDetailsLabel" runat="server" />
    <asp:Label ID="ServerLabel" runat="server" />
    <asp:TextBox ID="ServerTextBox" runat="server" />
    <asp:RequiredFieldValidator ID="ServerTextBoxRequiredFieldValidator" runat="server" ControlToValidate="ServerTextBox" Display="Dynamic" />
    <asp:Label ID="repoNameLabel" runat="server" />
    <asp:TextBox ID="repoNameTextBox" runat="server" />
    <table><tr id="repoName" runat="server"><td></td></tr></table>
    <asp:Label ID="PortLabel" runat="server" />
    <asp:TextBox ID="PortTextBox" runat="server" />
    <asp:RequiredFieldValidator ID="PortTextBoxRequiredFieldValidator" runat="server" ControlToValidate="PortTextBox" Display="Dynamic" />
    <asp:RangeValidator ID="PortTextBoxRangeValidator" runat="server" ControlToValidate="PortTextBox" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" />
    <table><tr id="portContainer" runat="server"><td></td></tr></table>
    <asp:Label ID="lblProtocol" runat="server" />
    <asp:DropDownList ID="protocolList" runat="server"><asp:ListItem Value="ssh" Text="ssh" /><asp:ListItem Value="http" Text="http" /><asp:ListItem Value="https" Text="https" /><asp:ListItem Value="pserver" Text="pserver" /></asp:DropDownList>
    <table><tr id="protocol" runat="server"><td></td></tr></table>
    <asp:Label ID="Label1" runat="server" />
    <asp:TextBox ID="protocolParamsTextBox" runat="server" />
    <table><tr id="parameters" runat="server"><td></td></tr></table>
    <asp:CheckBox ID="RequiredAuthenticationCheckBox" runat="server" AutoPostBack="true" OnCheckedChanged="RequiredAuthenticationCheckBox_Checked" />
    <asp:Label ID="RequiredAuthenticationLabel" runat="server" />
    <asp:Label ID="UserNameLabel" runat="server" />
    <asp:TextBox ID="UserNameTextBox" runat="server" />
    <asp:RequiredFieldValidator ID="UserNameTextBoxRequiredFieldValidator" runat="server" ControlToValidate="UserNameTextBox" Display="Dynamic" />
    <asp:Label ID="PasswordLabel" runat="server" />
    <asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" />
    <asp:Panel ID="CredentialsPanel" runat="server" />
    <asp:Panel ID="AuthenticationPanel" runat="server" />
    <asp:CheckBox ID="SshAuthenticationCheckBox" runat="server" AutoPostBack="true" OnCheckedChanged="SshAuthenticationCheckBox_CheckedChanged" />
    <asp:Label ID="SshAuthenticationLabel" runat="server" />
    <asp:Button ID="SshPublicKeyButton" runat="server" OnClick="SshPublicKeyButton_Click" />
    <asp:Label ID="GitPublicKeyLabel" runat="server" />
    <asp:TextBox ID="GitPublicKey" runat="server" />
    <asp:Label ID="GitPublicKeyInstruction" runat="server" />
    <asp:Label ID="GitPrivateKeyLabel" runat="server" />
    <asp:TextBox ID="GitPrivateKey" runat="server" />
    <div id="GitButtomPanel" runat="server"></div>
    <asp:Panel ID="GitPanel" runat="server" />
    <telerik:RadButton ID="OkButton" runat="server" OnClick="OkButton_Click" />
    <telerik:RadButton ID="CancelButton" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadAjaxPanel ID="PageAjaxPanel" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="PageLoadingPanel" runat="server" />
    <div id="Container" runat="server"></div>
</form>
</body>
</html>
