<%@ Page Language="C#" AutoEventWireup="true" Inherits="OrganizationManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <span id="lblOrganizationTree" runat="server"></span>
    <span id="lblPageTitle" runat="server"></span>
    <span id="lblUsers" runat="server"></span>
    <telerik:RadTreeView ID="rdtrOrganization" runat="server" OnNodeExpand="groupsTree_NodeExpand" />
    <telerik:RadToolBar ID="toolBar" runat="server"><Items><telerik:RadToolBarButton Value="0" /><telerik:RadToolBarButton Value="1" /></Items></telerik:RadToolBar>
    <cx:CxGrid ID="UsersGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="ID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Email" DataField="Email" HeaderText="Email" />
          <telerik:GridBoundColumn UniqueName="FullName" DataField="FullName" HeaderText="FullName" />
          <telerik:GridBoundColumn UniqueName="CompanyName" DataField="CompanyName" HeaderText="CompanyName" />
          <telerik:GridBoundColumn UniqueName="Group" DataField="Group" HeaderText="Group" />
          <telerik:GridBoundColumn UniqueName="Role" DataField="Role" HeaderText="Role" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /> <a id="_lnkUser" runat="server" href="?id="></a> <img id="_imgUser" runat="server" src="Images/ico/imgUser.png" alt="" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:Button ID="btnTreeRefresh" runat="server" style="display:none" OnClick="btnTreeRefresh_Click" />
</asp:Content>
