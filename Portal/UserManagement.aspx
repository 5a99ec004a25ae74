<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadAjaxLoadingPanel ID="PageLoadingPanel" runat="server" />
    <telerik:RadAjaxManager ID="PageAjaxManager" runat="server" />
    <asp:Panel ID="pnlWrapper" runat="server">
    <h2 id="lblScreenTitle" runat="server"></h2>
    <cx:CxGrid ID="UsersGrid" runat="server" AllowPaging="true" AllowSorting="true" OnItemCommand="Grid_ItemCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="ID">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="UserName" DataField="UserName" HeaderText="UserName"><ItemTemplate><a href="#" onclick="return selectUser(<%# Eval("ID") %>);"><%# HttpUtility.HtmlEncode(Eval("UserName")) %></a></ItemTemplate></telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="Email" DataField="Email" HeaderText="Email" />
          <telerik:GridBoundColumn UniqueName="FullName" DataField="FullName" HeaderText="FullName" />
          <telerik:GridBoundColumn UniqueName="CompanyName" DataField="CompanyName" HeaderText="CompanyName" />
          <telerik:GridBoundColumn UniqueName="Group" DataField="Group" HeaderText="Group" />
          <telerik:GridBoundColumn UniqueName="Role" DataField="Role" HeaderText="Role" />
          <telerik:GridTemplateColumn UniqueName="IsActive" DataField="IsActive" HeaderText="IsActive">
            <ItemTemplate><asp:LinkButton ID="lbActivation" runat="server" CommandName="Activation" OnClientClick='<%# getUserActivateMessage((bool)Eval("IsActive"), (string)Eval("UserName")) %>'><img src='<%# getUserActiveImageUrl((bool)Eval("IsActive")) %>' title='<%# getUserActiveImageTooltip((bool)Eval("IsActive")) %>' alt='<%# Eval("IsActive") %>' /></asp:LinkButton></ItemTemplate>
            <FilterTemplate><telerik:RadComboBox ID="FilterCombo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="FilterCombo_SelectedIndexChanged"><Items><telerik:RadComboBoxItem Value="All" Text="All" /><telerik:RadComboBoxItem Value="True" Text="True" /><telerik:RadComboBoxItem Value="False" Text="False" /></Items></telerik:RadComboBox></FilterTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete"><img id="imgDelete" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton></ItemTemplate></telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:HiddenField ID="hdnSelUserID" runat="server" />
    <asp:Button ID="btnUserDetail" runat="server" style="display:none" CausesValidation="false" OnClick="btnUserDetail_Click" />
    <telerik:RadTabStrip ID="UserTabStrip" runat="server" MultiPageID="mpUserData"><Tabs><telerik:RadTab Text="1" /></Tabs></telerik:RadTabStrip>
    <div id="pnlNoRecord" runat="server"><span id="lblNoRecord" runat="server"></span></div>
    <asp:Panel ID="pnlDetails" runat="server">
    <telerik:RadMultiPage ID="mpUserData" runat="server"><telerik:RadPageView ID="pvUserDet" runat="server">
    <table>
        <tr><td><span id="lblFName" runat="server"></span></td>
            <td><asp:TextBox ID="txtFirstName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtFirstName" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblLName" runat="server"></span></td>
            <td><asp:TextBox ID="txtLastName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfLName" runat="server" ControlToValidate="txtLastName" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblJob" runat="server"></span></td>
            <td><asp:TextBox ID="txtJobTitle" runat="server" /></td></tr>
        <tr><td><span id="lblEmail" runat="server"></span></td>
            <td><asp:TextBox ID="txtEmail" runat="server" />
                <asp:RequiredFieldValidator ID="rqfEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblPhone" runat="server"></span></td>
            <td><asp:TextBox ID="txtPhone" runat="server" />
                <asp:RequiredFieldValidator ID="rqfPhone" runat="server" ControlToValidate="txtPhone" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revPhone" runat="server" ControlToValidate="txtPhone" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblCell" runat="server"></span></td>
            <td><asp:TextBox ID="txtCell" runat="server" />
                <asp:RegularExpressionValidator ID="revCellPhone" runat="server" ControlToValidate="txtCell" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblCompany" runat="server"></span></td>
            <td><asp:TextBox ID="txtCompany" runat="server" /></td></tr>
        <tr><td><span id="lblRole" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlRole" runat="server"><Items><telerik:RadComboBoxItem Value="0" Text="0" /></Items></telerik:RadComboBox>
                <asp:RequiredFieldValidator ID="rqfRole" runat="server" ControlToValidate="ddlRole" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblLanguage" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlLanguage" runat="server" /></td></tr>
        <tr><td><span id="lblExpired" runat="server"></span></td>
            <td><telerik:RadDatePicker ID="radExpDate" runat="server" /></td></tr>
        <tr><td><span id="lbTree" runat="server"></span></td>
            <td><telerik:RadTreeView ID="groupsTree" runat="server" CheckBoxes="true" />
                <asp:CustomValidator ID="cvTeams" runat="server" Display="Dynamic" OnServerValidate="cvTeams_ServerValidate" /></td></tr>
    </table>
    </telerik:RadPageView></telerik:RadMultiPage>
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" />
    </asp:Panel>
    </asp:Panel>
</asp:Content>
<asp:Content ID="cntScript" ContentPlaceHolderID="script" runat="server">
<script type="text/javascript">
    // A user row's name selects the user: its details are shown after a post back.
    function selectUser(id) { document.getElementById('<%= hdnSelUserID.ClientID %>').value = id; document.getElementById('<%= btnUserDetail.ClientID %>').click(); return false; }
    // The details are shown read-only; the Edit button first makes them editable, then saves.
    function initForm() {
        var b = document.getElementById('<%= btnUpdate.ClientID %>'), ids = ['<%= txtFirstName.ClientID %>', '<%= txtLastName.ClientID %>', '<%= txtJobTitle.ClientID %>', '<%= txtEmail.ClientID %>', '<%= txtPhone.ClientID %>', '<%= txtCell.ClientID %>', '<%= ddlRole.ClientID %>', '<%= ddlLanguage.ClientID %>', '<%= radExpDate.ClientID %>'];
        if (!b) return;
        b.onclick = function () {
            var e = document.getElementById(ids[0]);
            if (!e || !e.disabled) return true;
            for (var i = 0; i < ids.length; i++) { var f = document.getElementById(ids[i]); if (f) { f.disabled = false; var s = f.querySelectorAll('input,select'); for (var j = 0; j < s.length; j++) s[j].disabled = false; } }
            return false;
        };
    }
</script>
</asp:Content>
