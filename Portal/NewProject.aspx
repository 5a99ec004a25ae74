<%@ Page Language="C#" AutoEventWireup="true" Inherits="NewProject" MasterPageFile="~/MainMaster.master" %>
<%@ Register TagPrefix="uc" TagName="WizardHeader" Src="~/CreateProjectWizardHeader.ascx" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h3 id="lblScreenTitle" runat="server"></h3>
    <uc:WizardHeader ID="WizardHeader" runat="server" />
    <asp:Panel ID="pnlGeneral" runat="server">
        <table>
            <tr><td><asp:Label ID="lblName" runat="server" AssociatedControlID="txtName" /></td>
                <td><asp:TextBox ID="txtName" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" Display="Dynamic" ValidationGroup="General" CssClass="error" />
                    <asp:CustomValidator ID="cvName" runat="server" ControlToValidate="txtName" Display="Dynamic" ValidationGroup="General" CssClass="error" OnServerValidate="cvName_ServerValidate" /></td></tr>
            <tr><td><asp:Label ID="lblTeam" runat="server" AssociatedControlID="ddlTeam" /></td>
                <td><telerik:RadComboBox ID="ddlTeam" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblPreset" runat="server" AssociatedControlID="ddlPreset" /></td>
                <td><telerik:RadComboBox ID="ddlPreset" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvPreset" runat="server" ControlToValidate="ddlPreset" Display="Dynamic" ValidationGroup="General" CssClass="error" /></td></tr>
        </table>
        <telerik:RadButton ID="btnNext" runat="server" ValidationGroup="General" OnClick="btnNext_Click" />
    </asp:Panel>
    <asp:Panel ID="pnlLocation" runat="server">
        <table>
            <tr><td><asp:Label ID="lblSourceType" runat="server" AssociatedControlID="rblSourceType" /></td>
                <td><asp:RadioButtonList ID="rblSourceType" runat="server" RepeatLayout="Flow">
                    <asp:ListItem Value="Network" Selected="True" /><asp:ListItem Value="SourceControl" /><asp:ListItem Value="Pulling" />
                </asp:RadioButtonList></td></tr>
            <tr><td><asp:Label ID="lblSourcePath" runat="server" AssociatedControlID="txtSourcePath" /></td>
                <td><asp:TextBox ID="txtSourcePath" runat="server" ReadOnly="true" />
                    <input id="btnChooseSource" runat="server" type="button" onclick="chooseSource();" />
                    <asp:CustomValidator ID="cvSource" runat="server" Display="Dynamic" ValidationGroup="Location" CssClass="error" OnServerValidate="cvSource_ServerValidate" /></td></tr>
        </table>
        <telerik:RadButton ID="btnBack" runat="server" CausesValidation="false" OnClick="btnBack_Click" />
        <telerik:RadButton ID="btnSave" runat="server" ValidationGroup="Location" OnClick="btnSave_Click" />
        <telerik:RadButton ID="btnSaveAndScan" runat="server" ValidationGroup="Location" OnClick="btnSaveAndScan_Click" />
    </asp:Panel>
    <asp:Label ID="lblError" runat="server" CssClass="error" />
    <script type="text/javascript">
        // The source dialogs of the location type: the first gives access (credentials or source control settings),
        // the second the folders; each keeps its choice in the session. When the second closes, the page posts back
        // and shows the folders. A dialog closing calls RefreshGrid here (portal.js); a cancelled one ends the choice.
        var dialog = null, nextDialog = null;
        function chooseSource() {
            var type = document.querySelector('[id$=rblSourceType] input:checked').value;
            var team = encodeURIComponent(document.querySelector('[id$=ddlTeam]').value);
            var dialogs = {
                Network: ['popCredentialsDialog.aspx?op=1', 'popFoldersTree.aspx?Type=Network'],
                SourceControl: ['popSourceControlSettingsDialog.aspx', 'popFoldersTree.aspx?Type=SourceControl'],
                Pulling: ['popCredentialsDialog.aspx?op=2&TeamId=' + team, 'SourcePullingDialog.aspx?TeamId=' + team]
            }[type];
            nextDialog = dialogs[1];
            dialog = openPopup(dialogs[0], 'source1');
        }
        function RefreshGrid() {
            var next = nextDialog;
            nextDialog = null;
            if (dialog && dialog.returnId === false) return;
            if (next) dialog = openPopup(next, 'source2'); else document.forms[0].submit();
        }
    </script>
</asp:Content>
