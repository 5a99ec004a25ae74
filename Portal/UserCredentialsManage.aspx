<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserCredentialsManage" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadButton ID="btnCancel" runat="server" />
    <telerik:RadButton ID="btnUpdateCredential" runat="server" />
    <asp:Button ID="btnUserDetails" runat="server" style="display:none" />
    <asp:HiddenField ID="hdnSelectedUserID" runat="server" />
    <span id="lblNoRecord" runat="server"></span>
    <span id="lblPageTitle" runat="server"></span>
    <span id="lblPassword" runat="server"></span>
    <span id="lblUserName" runat="server"></span>
    <span id="lblWndCredentialTitle" runat="server"></span>
    <asp:Panel ID="pnlDetails" runat="server" />
    <div id="pnlNoRecord" runat="server"></div>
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
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><telerik:RadComboBox ID="cmbSourceControlTypeFilter" runat="server" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:RequiredFieldValidator ID="rqfPassword" runat="server" ControlToValidate="txtPassword" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfUsername" runat="server" ControlToValidate="txtUserName" Display="Dynamic" />
    <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
    <asp:TextBox ID="txtUserName" runat="server" />
    <cx:CxGrid ID="UsersGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Username" DataField="Username" HeaderText="Username" />
          <telerik:GridTemplateColumn UniqueName="Select" HeaderText="Select">
            <HeaderTemplate><span id="selwrapp" runat="server"></span></HeaderTemplate>
            <ItemTemplate><asp:CheckBox ID="chkSel" runat="server" /></ItemTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><telerik:RadComboBox ID="cmbSourceControlTypeFilter" runat="server" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
</asp:Content>
