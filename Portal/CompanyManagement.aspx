<%@ Page Language="C#" AutoEventWireup="true" Inherits="CompanyManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <span id="availManagers" runat="server"></span>
    <span id="availReviewers" runat="server"></span>
    <span id="availScanners" runat="server"></span>
    <telerik:RadButton ID="btnCancel" runat="server" />
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <asp:CheckBox ID="chkViewActions" runat="server" />
    <cx:CxGrid ID="CompaniesGrid" runat="server" AllowPaging="true" AllowSorting="true" OnDeleteCommand="CompaniesGrid_DeleteCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="CompanyID,TeamID,UserID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="ServiceProvider" DataField="ServiceProvider" HeaderText="ServiceProvider" />
          <telerik:GridBoundColumn UniqueName="CompanyName" DataField="CompanyName" HeaderText="CompanyName" />
          <telerik:GridBoundColumn UniqueName="Reviewers" DataField="Reviewers" HeaderText="Reviewers" />
          <telerik:GridBoundColumn UniqueName="Scanners" DataField="Scanners" HeaderText="Scanners" />
          <telerik:GridBoundColumn UniqueName="Managers" DataField="Managers" HeaderText="Managers" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /> <img id="imgUserDel" runat="server" src="Images/ico/imgUserDel.png" alt="" /> <a id="_lnkUser" runat="server" href="?id="></a> <img id="_imgUser" runat="server" src="Images/ico/imgUser.png" alt="" /> <img id="imgSetCompMng" runat="server" src="Images/ico/imgSetCompMng.png" alt="" /> <img id="imgTeamDel" runat="server" src="Images/ico/imgTeamDel.png" alt="" /> <a id="_lnkTeam" runat="server" href="?id="></a> <img id="_imgTeam" runat="server" src="Images/ico/imgTeam.png" alt="" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <telerik:RadTabStrip ID="CompaniesTabs" runat="server"><Tabs><telerik:RadTab Text="1" /><telerik:RadTab Text="2" /><telerik:RadTab Text="3" /></Tabs></telerik:RadTabStrip>
    <cx:CxGrid ID="CompanyTeams" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="CompanyID,TeamID,UserID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="TeamName" DataField="TeamName" HeaderText="TeamName" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /> <img id="imgUserDel" runat="server" src="Images/ico/imgUserDel.png" alt="" /> <a id="_lnkUser" runat="server" href="?id="></a> <img id="_imgUser" runat="server" src="Images/ico/imgUser.png" alt="" /> <img id="imgSetCompMng" runat="server" src="Images/ico/imgSetCompMng.png" alt="" /> <img id="imgTeamDel" runat="server" src="Images/ico/imgTeamDel.png" alt="" /> <a id="_lnkTeam" runat="server" href="?id="></a> <img id="_imgTeam" runat="server" src="Images/ico/imgTeam.png" alt="" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <cx:CxGrid ID="CompanyUsers" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="CompanyID,TeamID,UserID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Fullname" DataField="Fullname" HeaderText="Fullname" />
          <telerik:GridBoundColumn UniqueName="Email" DataField="Email" HeaderText="Email" />
          <telerik:GridBoundColumn UniqueName="Role" DataField="Role" HeaderText="Role" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /> <img id="imgUserDel" runat="server" src="Images/ico/imgUserDel.png" alt="" /> <a id="_lnkUser" runat="server" href="?id="></a> <img id="_imgUser" runat="server" src="Images/ico/imgUser.png" alt="" /> <img id="imgSetCompMng" runat="server" src="Images/ico/imgSetCompMng.png" alt="" /> <img id="imgTeamDel" runat="server" src="Images/ico/imgTeamDel.png" alt="" /> <a id="_lnkTeam" runat="server" href="?id="></a> <img id="_imgTeam" runat="server" src="Images/ico/imgTeam.png" alt="" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:CustomValidator ID="cvCompanyName" runat="server" ControlToValidate="txtCompanyName" Display="Dynamic" OnServerValidate="cvCompanyName_ServerValidate" />
    <asp:HiddenField ID="hdnSelectedCompany" runat="server" />
    <span id="lblAvail" runat="server"></span>
    <span id="lblAvail1" runat="server"></span>
    <span id="lblAvail2" runat="server"></span>
    <span id="lblCompanyManagers" runat="server"></span>
    <span id="lblCompanyName" runat="server"></span>
    <span id="lblNoRecord" runat="server"></span>
    <span id="lblReviewers" runat="server"></span>
    <span id="lblScanners" runat="server"></span>
    <span id="lblScreenTitle" runat="server"></span>
    <asp:Panel ID="pnlDetails" runat="server" />
    <div id="pnlNoRecord" runat="server"></div>
    <asp:RegularExpressionValidator ID="reCompanyName" runat="server" ControlToValidate="txtCompanyName" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfCompanyName" runat="server" ControlToValidate="txtCompanyName" Display="Dynamic" />
    <asp:TextBox ID="txtCompanyName" runat="server" />
    <telerik:RadNumericTextBox ID="txtManagersNum" runat="server" />
    <telerik:RadNumericTextBox ID="txtReviewersNum" runat="server" />
    <telerik:RadNumericTextBox ID="txtScannersNum" runat="server" />
</asp:Content>
