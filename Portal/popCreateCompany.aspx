<%@ Page Language="C#" AutoEventWireup="true" Inherits="popCreateCompany" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
    <h2 id="lblTitle" runat="server"></h2>
    <p id="lblInstruction" runat="server"></p>
    <table>
        <tr><td><asp:Label ID="ltOrgTree" runat="server" /></td>
            <td><telerik:RadTreeView ID="groupsTree" runat="server" OnNodeExpand="groupsTree_NodeExpand" />
                <asp:CustomValidator ID="cvSelectCompany" runat="server" Display="Dynamic" OnServerValidate="cvSelectCompany_ServerValidate" /></td></tr>
        <tr><td><span id="lblCompanyName" runat="server"></span></td>
            <td><asp:TextBox ID="txtCompanyName" runat="server" />
                <asp:RegularExpressionValidator ID="reCompanyName" runat="server" ControlToValidate="txtCompanyName" Display="Dynamic" ValidationExpression="[^&lt;&gt;]{1,100}" />
                <asp:CustomValidator ID="cvCompanyName" runat="server" ControlToValidate="txtCompanyName" ValidateEmptyText="true" Display="Dynamic" OnServerValidate="cvCompanyName_ServerValidate" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkViewActions" runat="server" /></td></tr>
        <tr><td><span id="lblCompanyManagers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtManagersNum" runat="server" Value="0" MinValue="0" />
                <span id="lblAvail" runat="server"></span></td></tr>
        <tr><td><span id="lblReviewers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtReviewersNum" runat="server" Value="0" MinValue="0" />
                <span id="lblAvail1" runat="server"></span></td></tr>
        <tr><td><span id="lblScanners" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtScannersNum" runat="server" Value="0" MinValue="0" />
                <span id="lblAvail2" runat="server"></span></td></tr>
    </table>
    <telerik:RadButton ID="btnCreateCompany" runat="server" OnClick="btnCreateCompany_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
</body>
</html>
