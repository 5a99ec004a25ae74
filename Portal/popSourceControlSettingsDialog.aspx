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
    <telerik:RadAjaxPanel ID="PageAjaxPanel" runat="server">
        <div id="Container" runat="server">
            <table>
                <tr>
                    <td><asp:Label ID="RepositoriesLabel" runat="server" /></td>
                    <td><telerik:RadComboBox ID="RepositoriesDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RepositoriesDropDownList_SelectedIndexChanged1"><Items><telerik:RadComboBoxItem Value="1" Text="TFS" /><telerik:RadComboBoxItem Value="2" Text="SVN" /><telerik:RadComboBoxItem Value="3" Text="GIT" /><telerik:RadComboBoxItem Value="4" Text="CVS" /></Items></telerik:RadComboBox></td>
                </tr>
            </table>
            <h3><asp:Label ID="ConnectionDetailsLabel" runat="server" /></h3>
            <table>
                <tr>
                    <td><asp:Label ID="ServerLabel" runat="server" /></td>
                    <td><asp:TextBox ID="ServerTextBox" runat="server" />
                        <asp:RequiredFieldValidator ID="ServerTextBoxRequiredFieldValidator" runat="server" ControlToValidate="ServerTextBox" Display="Dynamic" /></td>
                </tr>
                <tr id="repoName" runat="server" visible="false">
                    <td><asp:Label ID="repoNameLabel" runat="server" /></td>
                    <td><asp:TextBox ID="repoNameTextBox" runat="server" /></td>
                </tr>
                <tr id="portContainer" runat="server">
                    <td><asp:Label ID="PortLabel" runat="server" /></td>
                    <td><asp:TextBox ID="PortTextBox" runat="server" />
                        <asp:RequiredFieldValidator ID="PortTextBoxRequiredFieldValidator" runat="server" ControlToValidate="PortTextBox" Display="Dynamic" />
                        <asp:RangeValidator ID="PortTextBoxRangeValidator" runat="server" ControlToValidate="PortTextBox" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" /></td>
                </tr>
                <tr id="protocol" runat="server" visible="false">
                    <td><asp:Label ID="lblProtocol" runat="server" /></td>
                    <td><asp:DropDownList ID="protocolList" runat="server"><asp:ListItem Value="ssh" Text="ssh" /><asp:ListItem Value="http" Text="http" /><asp:ListItem Value="https" Text="https" /><asp:ListItem Value="pserver" Text="pserver" /></asp:DropDownList></td>
                </tr>
                <tr id="parameters" runat="server" visible="false">
                    <td><asp:Label ID="Label1" runat="server" /></td>
                    <td><asp:TextBox ID="protocolParamsTextBox" runat="server" /></td>
                </tr>
            </table>
            <asp:Panel ID="AuthenticationPanel" runat="server">
                <asp:CheckBox ID="RequiredAuthenticationCheckBox" runat="server" AutoPostBack="true" OnCheckedChanged="RequiredAuthenticationCheckBox_Checked" />
                <asp:Label ID="RequiredAuthenticationLabel" runat="server" />
                <asp:Panel ID="CredentialsPanel" runat="server">
                    <table>
                        <tr>
                            <td><asp:Label ID="UserNameLabel" runat="server" /></td>
                            <td><asp:TextBox ID="UserNameTextBox" runat="server" />
                                <asp:RequiredFieldValidator ID="UserNameTextBoxRequiredFieldValidator" runat="server" ControlToValidate="UserNameTextBox" Display="Dynamic" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="PasswordLabel" runat="server" /></td>
                            <td><asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" /></td>
                        </tr>
                    </table>
                </asp:Panel>
            </asp:Panel>
            <asp:Panel ID="GitPanel" runat="server" Visible="false">
                <asp:CheckBox ID="SshAuthenticationCheckBox" runat="server" AutoPostBack="true" OnCheckedChanged="SshAuthenticationCheckBox_CheckedChanged" />
                <asp:Label ID="SshAuthenticationLabel" runat="server" />
                <div id="GitButtomPanel" runat="server" visible="false">
                    <asp:Button ID="SshPublicKeyButton" runat="server" OnClick="SshPublicKeyButton_Click" />
                    <table>
                        <tr>
                            <td><asp:Label ID="GitPublicKeyLabel" runat="server" /></td>
                            <td><asp:TextBox ID="GitPublicKey" runat="server" /></td>
                        </tr>
                        <tr>
                            <td></td>
                            <td><asp:Label ID="GitPublicKeyInstruction" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="GitPrivateKeyLabel" runat="server" /></td>
                            <td><asp:TextBox ID="GitPrivateKey" runat="server" /></td>
                        </tr>
                    </table>
                </div>
            </asp:Panel>
            <telerik:RadButton ID="OkButton" runat="server" OnClick="OkButton_Click" />
            <telerik:RadButton ID="CancelButton" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
        </div>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxLoadingPanel ID="PageLoadingPanel" runat="server" />
</form>
</body>
</html>
