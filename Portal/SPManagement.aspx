<%@ Page Language="C#" AutoEventWireup="true" Inherits="SpManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadScriptBlock ID="radScrBlck1" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="pnlLoading" runat="server" />
    <telerik:RadAjaxManager ID="PageAjaxManager" runat="server" />
    <asp:Panel ID="pnlWrapper" runat="server">
    <h2 id="lblScreenTitle" runat="server"></h2>
    <cx:CxGrid ID="SPsGrid" runat="server" AllowPaging="true" AllowSorting="true" OnDeleteCommand="SPsGrid_DeleteCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="SPID">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="SPName" DataField="SPName" HeaderText="SPName"><ItemTemplate><a href="#" onclick="return selectRow('<%# Eval("SPID") %>');"><%# HttpUtility.HtmlEncode(Eval("SPName")) %></a></ItemTemplate></telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="Reviewers" DataField="Reviewers" HeaderText="Reviewers" />
          <telerik:GridBoundColumn UniqueName="Scanners" DataField="Scanners" HeaderText="Scanners" />
          <telerik:GridBoundColumn UniqueName="SpManagers" DataField="SpManagers" HeaderText="SpManagers" />
          <telerik:GridBoundColumn UniqueName="CompanyManagers" DataField="CompanyManagers" HeaderText="CompanyManagers" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete the service provider?', event);"><img id="imgDelete" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:HiddenField ID="hdnSelectedSP" runat="server" />
    <asp:Button ID="btnSPDetails" runat="server" style="display:none" CausesValidation="false" />
    <telerik:RadTabStrip ID="SPsTabs" runat="server" MultiPageID="mpSPDetails"><Tabs><telerik:RadTab Text="1" /><telerik:RadTab Text="2" /><telerik:RadTab Text="3" /><telerik:RadTab Text="4" /></Tabs></telerik:RadTabStrip>
    <div id="pnlNoRecord" runat="server"><span id="lblNoRecord" runat="server"></span></div>
    <asp:Panel ID="pnlDetails" runat="server">
    <telerik:RadMultiPage ID="mpSPDetails" runat="server">
    <telerik:RadPageView ID="pvSPCompanies" runat="server">
    <cx:CxGrid ID="SPCompanies" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="CompanyID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="CompanyName" DataField="CompanyName" HeaderText="CompanyName" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbCompDel" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete the company?', event);"><img id="imgCompDel" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton> <a id="_lnkComp" runat="server" href="CompanyManagement.aspx?id="><img id="_imgComp" runat="server" src="Images/Icons/company.png" alt="Company" /></a></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    </telerik:RadPageView>
    <telerik:RadPageView ID="pvSPTeams" runat="server">
    <cx:CxGrid ID="SPTeams" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="TeamID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="TeamName" DataField="TeamName" HeaderText="TeamName" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbTeamDel" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete the team?', event);"><img id="imgTeamDel" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton> <a id="_lnkTeam" runat="server" href="TeamsManagement.aspx?id="><img id="_imgTeam" runat="server" src="Images/Icons/team.png" alt="Team" /></a></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    </telerik:RadPageView>
    <telerik:RadPageView ID="pvSPUsers" runat="server">
    <cx:CxGrid ID="SPUsers" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="UserID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Fullname" DataField="Fullname" HeaderText="Fullname" />
          <telerik:GridBoundColumn UniqueName="Email" DataField="Email" HeaderText="Email" />
          <telerik:GridBoundColumn UniqueName="Role" DataField="Role" HeaderText="Role" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbUserDel" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete the user?', event);"><img id="imgUserDel" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton> <asp:LinkButton ID="lbSetSPMng" runat="server" CommandName="SetUserAsSPManager"><img id="imgSetCompMng" runat="server" src="Images/Icons/manager.png" alt="Manager" /></asp:LinkButton> <a id="_lnkUser" runat="server" href="UserManagement.aspx?userid="><img id="_imgUser" runat="server" src="Images/Icons/user.png" alt="User" /></a></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    </telerik:RadPageView>
    <telerik:RadPageView ID="pvSPDetails" runat="server">
    <table>
        <tr><td><span id="lblSPName" runat="server"></span></td>
            <td><asp:TextBox ID="txtSPName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfSPName" runat="server" ControlToValidate="txtSPName" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="reSPName" runat="server" ControlToValidate="txtSPName" Display="Dynamic" ValidationExpression="[^&lt;&gt;]{1,100}" />
                <asp:CustomValidator ID="cvSPName" runat="server" Display="Dynamic" OnServerValidate="cvSPName_ServerValidate" /></td></tr>
        <tr><td><span id="lblSPManagers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtSPManagersNum" runat="server" />
                <span id="lblAvail" runat="server"></span> <span id="availSPManagers" runat="server"></span></td></tr>
        <tr><td><span id="lblCompanyManagers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtCompanyManagers" runat="server" />
                <span id="lblAvail3" runat="server"></span> <span id="availCompanyManagers" runat="server"></span></td></tr>
        <tr><td><span id="lblReviewers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtReviewersNum" runat="server" />
                <span id="lblAvail2" runat="server"></span> <span id="availReviewers" runat="server"></span></td></tr>
        <tr><td><span id="lblScanners" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtScannersNum" runat="server" />
                <span id="lblAvail1" runat="server"></span> <span id="availScanners" runat="server"></span></td></tr>
    </table>
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" />
    </telerik:RadPageView>
    </telerik:RadMultiPage>
    </asp:Panel>
    </asp:Panel>
</asp:Content>
<asp:Content ID="cntScript" ContentPlaceHolderID="script" runat="server">
<script type="text/javascript">
    var availReviewers = 0, availScanners = 0, availSPManagers = 0, availCompanyManagers = 0;
    // A service provider's name selects it: its companies, teams, users and details are shown after a post back.
    function selectRow(id) { document.getElementById('<%= hdnSelectedSP.ClientID %>').value = id; document.getElementById('<%= btnSPDetails.ClientID %>').click(); return false; }
    // The details are read-only until the Edit button is clicked once; the next click saves.
    function enableForm(on) {
        var b = document.getElementById('<%= btnUpdate.ClientID %>'), t = document.getElementById('<%= txtSPName.ClientID %>');
        if (!b || !t) return;
        t.disabled = !on;
        b.onclick = function () { if (!t.disabled) return true; enableForm(true); return false; };
    }
</script>
</asp:Content>
