<%@ Page Language="C#" AutoEventWireup="true" Inherits="popAddUser2Team" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <telerik:RadScriptManager ID="PageScriptManager" runat="server" EnablePageMethods="true" />
    <telerik:RadAjaxManager ID="PageAjaxManager" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="PageLoadingPanel" runat="server" />
    <div id="Container" runat="server">
    <h2 id="PageTitle" runat="server"><asp:Literal ID="lblPageTitle" runat="server" /></h2>
    <asp:HiddenField ID="hdnSelectedUser" runat="server" />
    <cx:CxGrid ID="UsersGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="Email" DataField="Email" HeaderText="Email"><ItemTemplate><label><input type="radio" name="pickUser" onclick="document.getElementById('<%# hdnSelectedUser.ClientID %>').value='<%# Eval("ID") %>';" /> <%# HttpUtility.HtmlEncode(Eval("Email")) %></label></ItemTemplate></telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="FullName" DataField="FullName" HeaderText="FullName" />
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <telerik:RadButton ID="btnAddUser2Team" runat="server" OnClick="btnAddUser2Team_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    </div>
</form>
</body>
</html>
