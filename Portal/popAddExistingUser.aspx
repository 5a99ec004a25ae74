<%@ Page Language="C#" AutoEventWireup="true" Inherits="popAddExistingUser" %>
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
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="pnlLoading" runat="server" />
    <telerik:RadAjaxManager ID="PageAjaxManager" runat="server" />
    <div id="pnlWrapper" runat="server">
    <h2><asp:Literal ID="ltExistingUser" runat="server" /></h2>
    <asp:HiddenField ID="hdnSelectedUser" runat="server" />
    <cx:CxGrid ID="UsersGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="ID">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="Email" DataField="Email" HeaderText="Email"><ItemTemplate><label><input type="radio" name="pickUser" onclick="document.getElementById('<%# hdnSelectedUser.ClientID %>').value='<%# Eval("ID") %>';" /> <%# HttpUtility.HtmlEncode(Eval("Email")) %></label></ItemTemplate></telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="FullName" DataField="FullName" HeaderText="FullName" />
          <telerik:GridBoundColumn UniqueName="CompanyName" DataField="CompanyName" HeaderText="CompanyName" />
          <telerik:GridBoundColumn UniqueName="Group" DataField="Group" HeaderText="Group" />
          <telerik:GridBoundColumn UniqueName="Role" DataField="Role" HeaderText="Role" />
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:CustomValidator ID="cvSelected" runat="server" Display="Dynamic" />
    <table>
        <tr><td><span id="lblRole" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlRole" runat="server" />
                <asp:RequiredFieldValidator ID="rqfRole" runat="server" ControlToValidate="ddlRole" Display="Dynamic" /></td></tr>
    </table>
    <telerik:RadButton ID="btnAddUser" runat="server" />
    <telerik:RadButton ID="btnBack" runat="server" />
    <telerik:RadButton ID="btnCancel2" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    </div>
</form>
</body>
</html>
