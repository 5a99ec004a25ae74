<%@ Page Language="C#" AutoEventWireup="true" Inherits="TeamsManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadAjaxLoadingPanel ID="PageLoadingPanel" runat="server" />
    <telerik:RadAjaxManager ID="PageAjaxManager" runat="server" />
    <asp:Panel ID="pnlWrapper" runat="server">
    <h2 id="lblScreenTitle" runat="server"></h2>
    <cx:CxGrid ID="TeamsGrid" runat="server" AllowPaging="true" AllowSorting="true" OnDeleteCommand="TeamsGrid_DeleteCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="TeamID">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="TeamName" DataField="TeamName" HeaderText="TeamName"><ItemTemplate><a href="#" onclick="return selectRow('<%# Eval("TeamID") %>');"><%# HttpUtility.HtmlEncode(Eval("TeamName")) %></a></ItemTemplate></telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="ServiceProvider" DataField="ServiceProvider" HeaderText="ServiceProvider" />
          <telerik:GridBoundColumn UniqueName="Company" DataField="Company" HeaderText="Company" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete the team?', event);"><img id="imgDelete" runat="server" src="Images/Icons/delete.png" alt="Delete" /></asp:LinkButton></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:HiddenField ID="hdnSelTeamID" runat="server" />
    <asp:Button ID="btnTeamDetail" runat="server" style="display:none" CausesValidation="false" OnClick="btnTeamDetail_Click" />
    <telerik:RadTabStrip ID="UserTabStrip" runat="server" MultiPageID="UserManagmentPage"><Tabs><telerik:RadTab Text="1" /><telerik:RadTab Text="2" /></Tabs></telerik:RadTabStrip>
    <div id="pnlNoRecord" runat="server"><span id="lblNoRecord" runat="server"></span></div>
    <asp:Panel ID="pnlDetails" runat="server">
    <telerik:RadMultiPage ID="UserManagmentPage" runat="server">
    <telerik:RadPageView ID="TeamUsersPageView" runat="server">
    <cx:CxGrid ID="UsersGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="UserID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Email" DataField="Email" HeaderText="Email" />
          <telerik:GridBoundColumn UniqueName="Fullname" DataField="Fullname" HeaderText="Fullname" />
          <telerik:GridBoundColumn UniqueName="Role" DataField="Role" HeaderText="Role" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbRemove" runat="server" CommandName="Delete"><img id="_imgDel" runat="server" src="Images/Icons/delete.png" alt="Remove" /></asp:LinkButton> <a id="_lnkUser" runat="server" href="UserManagement.aspx?userid="><img id="_imgUser" runat="server" src="Images/Icons/user.png" alt="User" /></a></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    </telerik:RadPageView>
    <telerik:RadPageView ID="DetailsPageView" runat="server">
    <table>
        <tr><td><span id="lblTeamName" runat="server"></span></td>
            <td><asp:TextBox ID="txtTeamName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfTeamName" runat="server" ControlToValidate="txtTeamName" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="reTeamName" runat="server" ControlToValidate="txtTeamName" Display="Dynamic" ValidationExpression="[^&lt;&gt;]{1,100}" /></td></tr>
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
    // A team's name selects it: its users and details are shown after a post back.
    function selectRow(id) { document.getElementById('<%= hdnSelTeamID.ClientID %>').value = id; document.getElementById('<%= btnTeamDetail.ClientID %>').click(); return false; }
    // The name is shown read-only; the Edit button first makes it editable, then saves.
    function initForm() {
        var b = document.getElementById('<%= btnUpdate.ClientID %>'), t = document.getElementById('<%= txtTeamName.ClientID %>');
        if (b && t) b.onclick = function () { if (!t.disabled) return true; t.disabled = false; t.focus(); return false; };
    }
    if (window.addEventListener) window.addEventListener('load', initForm);
</script>
</asp:Content>
