<%@ Page Language="C#" AutoEventWireup="true" Inherits="TeamsManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadAjaxLoadingPanel ID="PageLoadingPanel" runat="server" />
    <telerik:RadAjaxManager ID="PageAjaxManager" runat="server" />
    <span id="lblScreenTitle" runat="server"></span>
    <cx:CxGrid ID="TeamsGrid" runat="server" AllowPaging="true" AllowSorting="true" OnDeleteCommand="TeamsGrid_DeleteCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="UserID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="TeamName" DataField="TeamName" HeaderText="TeamName" />
          <telerik:GridBoundColumn UniqueName="ServiceProvider" DataField="ServiceProvider" HeaderText="ServiceProvider" />
          <telerik:GridBoundColumn UniqueName="Company" DataField="Company" HeaderText="Company" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /> <img id="_imgDel" runat="server" src="Images/ico/imgDel.png" alt="" /> <span id="_lnkUser" runat="server"></span> <img id="_imgUser" runat="server" src="Images/ico/imgUser.png" alt="" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:Button ID="btnTeamDetail" runat="server" style="display:none" OnClick="btnTeamDetail_Click" />
    <asp:HiddenField ID="hdnSelTeamID" runat="server" />
    <telerik:RadTabStrip ID="UserTabStrip" runat="server"><Tabs><telerik:RadTab Text="1" /><telerik:RadTab Text="2" /></Tabs></telerik:RadTabStrip>
    <cx:CxGrid ID="UsersGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="UserID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Email" DataField="Email" HeaderText="Email" />
          <telerik:GridBoundColumn UniqueName="Fullname" DataField="Fullname" HeaderText="Fullname" />
          <telerik:GridBoundColumn UniqueName="Role" DataField="Role" HeaderText="Role" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /> <img id="_imgDel" runat="server" src="Images/ico/imgDel.png" alt="" /> <span id="_lnkUser" runat="server"></span> <img id="_imgUser" runat="server" src="Images/ico/imgUser.png" alt="" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <span id="lblTeamName" runat="server"></span>
    <asp:TextBox ID="txtTeamName" runat="server" />
    <asp:RequiredFieldValidator ID="rqfTeamName" runat="server" ControlToValidate="txtTeamName" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="reTeamName" runat="server" ControlToValidate="txtTeamName" Display="Dynamic" />
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" />
    <telerik:RadMultiPage ID="UserManagmentPage" runat="server"><telerik:RadPageView ID="TeamUsersPageView" runat="server" /><telerik:RadPageView ID="DetailsPageView" runat="server" /></telerik:RadMultiPage>
    <asp:Panel ID="pnlDetails" runat="server" />
    <span id="lblNoRecord" runat="server"></span>
    <div id="pnlNoRecord" runat="server"></div>
    <asp:Panel ID="pnlWrapper" runat="server" />
</asp:Content>
