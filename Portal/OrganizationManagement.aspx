<%@ Page Language="C#" AutoEventWireup="true" Inherits="OrganizationManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <h3 id="lblOrganizationTree" runat="server"></h3>
    <telerik:RadToolBar ID="toolBar" runat="server" OnClientButtonClicking="onTreeButtonClicking"><Items><telerik:RadToolBarButton Value="SP" /><telerik:RadToolBarButton Value="DELETE" /></Items></telerik:RadToolBar>
    <telerik:RadTreeView ID="rdtrOrganization" runat="server" OnNodeExpand="groupsTree_NodeExpand" />
    <asp:Button ID="btnTreeRefresh" runat="server" style="display:none" OnClick="btnTreeRefresh_Click" />
    <h3 id="lblUsers" runat="server"></h3>
    <cx:CxGrid ID="UsersGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="ID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Email" DataField="Email" HeaderText="Email" />
          <telerik:GridBoundColumn UniqueName="FullName" DataField="FullName" HeaderText="FullName" />
          <telerik:GridBoundColumn UniqueName="CompanyName" DataField="CompanyName" HeaderText="CompanyName" />
          <telerik:GridBoundColumn UniqueName="Group" DataField="Group" HeaderText="Group" />
          <telerik:GridBoundColumn UniqueName="Role" DataField="Role" HeaderText="Role" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete the user?', event);"><img id="imgDelete" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton> <a id="_lnkUser" runat="server" href="UserManagement.aspx?userid="><img id="_imgUser" runat="server" src="Images/Icons/user.png" alt="User" /></a></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
</asp:Content>
<asp:Content ID="cntScript" ContentPlaceHolderID="script" runat="server">
<script type="text/javascript">
    // The new-group button creates a group below the selected one: a service provider below the server, a company
    // below a service provider, a team below a company.
    function onTreeButtonClicking(sender, args) {
        if (args.get_item().get_value() != 'SP') return;
        args.set_cancel(true);
        var a = document.querySelector('#<%= rdtrOrganization.ClientID %> a.rtSelected') || document.querySelector('#<%= rdtrOrganization.ClientID %> a.rtIn');
        if (!a) return;
        var li = a.parentNode, child = { Server: 'SP', SP: 'Company', Company: 'Team' }[li.getAttribute('nodeType')];
        if (child) openPopup('popCreateNewGroup.aspx?type=' + child + '&parent=' + encodeURIComponent(li.getAttribute('data-value')), 'pop');
    }
</script>
</asp:Content>
