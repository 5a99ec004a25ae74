<%@ Page Language="C#" AutoEventWireup="true" Inherits="CompanyManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblScreenTitle" runat="server"></h2>
    <cx:CxGrid ID="CompaniesGrid" runat="server" AllowPaging="true" AllowSorting="true" OnDeleteCommand="CompaniesGrid_DeleteCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="CompanyID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="ServiceProvider" DataField="ServiceProvider" HeaderText="ServiceProvider" />
          <telerik:GridTemplateColumn UniqueName="CompanyName" DataField="CompanyName" HeaderText="CompanyName"><ItemTemplate><a href="#" onclick="return selectRow('<%# Eval("CompanyID") %>');"><%# HttpUtility.HtmlEncode(Eval("CompanyName")) %></a></ItemTemplate></telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="Reviewers" DataField="Reviewers" HeaderText="Reviewers" />
          <telerik:GridBoundColumn UniqueName="Scanners" DataField="Scanners" HeaderText="Scanners" />
          <telerik:GridBoundColumn UniqueName="Managers" DataField="Managers" HeaderText="Managers" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete the company?', event);"><img id="imgDelete" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:HiddenField ID="hdnSelectedCompany" runat="server" />
    <telerik:RadTabStrip ID="CompaniesTabs" runat="server"><Tabs><telerik:RadTab Text="1" /><telerik:RadTab Text="2" /><telerik:RadTab Text="3" /></Tabs></telerik:RadTabStrip>
    <div id="pnlNoRecord" runat="server"><span id="lblNoRecord" runat="server"></span></div>
    <asp:Panel ID="pnlDetails" runat="server">
    <cx:CxGrid ID="CompanyTeams" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="TeamID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="TeamName" DataField="TeamName" HeaderText="TeamName" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbTeamDel" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete the team?', event);"><img id="imgTeamDel" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton> <a id="_lnkTeam" runat="server" href="TeamsManagement.aspx?id="><img id="_imgTeam" runat="server" src="Images/Icons/team.png" alt="Team" /></a></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <cx:CxGrid ID="CompanyUsers" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="UserID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Fullname" DataField="Fullname" HeaderText="Fullname" />
          <telerik:GridBoundColumn UniqueName="Email" DataField="Email" HeaderText="Email" />
          <telerik:GridBoundColumn UniqueName="Role" DataField="Role" HeaderText="Role" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbUserDel" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete the user?', event);"><img id="imgUserDel" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton> <asp:LinkButton ID="lbSetCompMng" runat="server" CommandName="SetUserAsCompanyManager"><img id="imgSetCompMng" runat="server" src="Images/Icons/manager.png" alt="Manager" /></asp:LinkButton> <a id="_lnkUser" runat="server" href="UserManagement.aspx?userid="><img id="_imgUser" runat="server" src="Images/Icons/user.png" alt="User" /></a></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <table>
        <tr><td><span id="lblCompanyName" runat="server"></span></td>
            <td><asp:TextBox ID="txtCompanyName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfCompanyName" runat="server" ControlToValidate="txtCompanyName" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="reCompanyName" runat="server" ControlToValidate="txtCompanyName" Display="Dynamic" ValidationExpression="[^&lt;&gt;]{1,100}" />
                <asp:CustomValidator ID="cvCompanyName" runat="server" ControlToValidate="txtCompanyName" ValidateEmptyText="true" Display="Dynamic" OnServerValidate="cvCompanyName_ServerValidate" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkViewActions" runat="server" /></td></tr>
        <tr><td><span id="lblCompanyManagers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtManagersNum" runat="server" />
                <span id="lblAvail" runat="server"></span> <span id="availManagers" runat="server"></span></td></tr>
        <tr><td><span id="lblReviewers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtReviewersNum" runat="server" />
                <span id="lblAvail1" runat="server"></span> <span id="availReviewers" runat="server"></span></td></tr>
        <tr><td><span id="lblScanners" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtScannersNum" runat="server" />
                <span id="lblAvail2" runat="server"></span> <span id="availScanners" runat="server"></span></td></tr>
    </table>
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" />
    </asp:Panel>
</asp:Content>
<asp:Content ID="cntScript" ContentPlaceHolderID="script" runat="server">
<script type="text/javascript">
    var availReviewers = 0, availScanners = 0, availManagers = 0;
    // A company's name selects it: its teams, users and details are shown after a post back.
    function selectRow(id) { document.getElementById('<%= hdnSelectedCompany.ClientID %>').value = id; document.forms[0].submit(); return false; }
    // The details are shown read-only; the Edit button first makes them editable, then saves.
    function initForm() {
        var b = document.getElementById('<%= btnUpdate.ClientID %>'), f = [document.getElementById('<%= txtCompanyName.ClientID %>'), document.getElementById('<%= chkViewActions.ClientID %>')];
        if (b && f[0]) b.onclick = function () { if (!f[0].disabled) return true; for (var i = 0; i < f.length; i++) if (f[i]) f[i].disabled = false; return false; };
    }
    if (window.addEventListener) window.addEventListener('load', initForm);
</script>
</asp:Content>
