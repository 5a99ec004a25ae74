<%@ Page Language="C#" AutoEventWireup="true" Inherits="popDomainUsers" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <telerik:RadScriptManager ID="RadScriptManager1" runat="server" EnablePageMethods="true" />
    <telerik:RadAjaxLoadingPanel ID="pnlLoading" runat="server" />
    <telerik:RadAjaxManager ID="ajaxMngr" runat="server" />
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <table>
        <tr><td><span id="lblDomains" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlDomains" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDomains_SelectedIndexChanged" /></td></tr>
        <tr><td><span id="lblUserName" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlFindBy" runat="server" />
                <asp:TextBox ID="txtUserName" runat="server" />
                <telerik:RadButton ID="btnFind" runat="server" OnClick="btnFind_Click" /></td></tr>
    </table>
    <telerik:RadGrid ID="DomainUsersGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false">
        <Columns>
          <telerik:GridBoundColumn UniqueName="UserID" DataField="UserID" HeaderText="UserID" />
          <telerik:GridBoundColumn UniqueName="FullName" DataField="FullName" HeaderText="FullName" />
        </Columns>
      </MasterTableView>
    </telerik:RadGrid>
    <telerik:RadButton ID="btnOk" runat="server" Text="<%$ Resources:CxPortalResources, OK %>" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
</body>
</html>
