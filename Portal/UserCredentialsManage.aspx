<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserCredentialsManage" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <cx:CxGrid ID="UsersGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="Username" DataField="Username" HeaderText="Username"><ItemTemplate><a href="#" onclick="return selectUser(this);"><%# HttpUtility.HtmlEncode(Eval("Username")) %></a></ItemTemplate></telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:HiddenField ID="hdnSelectedUserID" runat="server" />
    <asp:Button ID="btnUserDetails" runat="server" style="display:none" CausesValidation="false" />
    <div id="pnlNoRecord" runat="server"><span id="lblNoRecord" runat="server"></span></div>
    <asp:Panel ID="pnlDetails" runat="server">
    <cx:CxGrid ID="ProjectsGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="ProjectID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="ProjectName" DataField="ProjectName" HeaderText="ProjectName" />
          <telerik:GridBoundColumn UniqueName="Owner" DataField="Owner" HeaderText="Owner" />
          <telerik:GridBoundColumn UniqueName="Group" DataField="Group" HeaderText="Group" />
          <telerik:GridBoundColumn UniqueName="SourceControlType" DataField="SourceControlType" HeaderText="SourceControlType" />
          <telerik:GridTemplateColumn UniqueName="Select" HeaderText="Select">
            <HeaderTemplate><span id="selwrapp" runat="server"></span></HeaderTemplate>
            <ItemTemplate><asp:CheckBox ID="chkSel" runat="server" /></ItemTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="">
            <FilterTemplate><telerik:RadComboBox ID="cmbSourceControlTypeFilter" runat="server" /></FilterTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <h3 id="lblWndCredentialTitle" runat="server"></h3>
    <table>
        <tr>
            <td><span id="lblUserName" runat="server"></span></td>
            <td><asp:TextBox ID="txtUserName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfUsername" runat="server" ControlToValidate="txtUserName" Display="Dynamic" /></td>
        </tr>
        <tr>
            <td><span id="lblPassword" runat="server"></span></td>
            <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="rqfPassword" runat="server" ControlToValidate="txtPassword" Display="Dynamic" /></td>
        </tr>
    </table>
    <telerik:RadButton ID="btnUpdateCredential" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" CausesValidation="false" />
    </asp:Panel>
</asp:Content>
<asp:Content ID="cntScript" ContentPlaceHolderID="script" runat="server">
<script type="text/javascript">
    // A user's name selects the user: the projects keeping that user's credentials are shown after a post back.
    function selectUser(a) { document.getElementById('<%= hdnSelectedUserID.ClientID %>').value = a.textContent; document.getElementById('<%= btnUserDetails.ClientID %>').click(); return false; }
</script>
</asp:Content>
