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
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadButton ID="btnCreateCompany" runat="server" OnClick="btnCreateCompany_Click" />
    <asp:CheckBox ID="chkViewActions" runat="server" />
    <asp:CustomValidator ID="cvSelectCompany" runat="server" Display="Dynamic" OnServerValidate="cvSelectCompany_ServerValidate" />
    <telerik:RadTreeView ID="groupsTree" runat="server" OnNodeExpand="groupsTree_NodeExpand" />
    <span id="lblAvail" runat="server"></span>
    <span id="lblAvail1" runat="server"></span>
    <span id="lblAvail2" runat="server"></span>
    <span id="lblCompanyManagers" runat="server"></span>
    <span id="lblCompanyName" runat="server"></span>
    <span id="lblInstruction" runat="server"></span>
    <span id="lblReviewers" runat="server"></span>
    <span id="lblScanners" runat="server"></span>
    <span id="lblTitle" runat="server"></span>
    <asp:Label ID="ltOrgTree" runat="server" />
    <asp:RegularExpressionValidator ID="reCompanyName" runat="server" ControlToValidate="txtCompanyName" Display="Dynamic" ValidationExpression="[^&lt;&gt;]{1,100}" />
    <asp:TextBox ID="txtCompanyName" runat="server" />
    <telerik:RadNumericTextBox ID="txtManagersNum" runat="server" Value="0" MinValue="0" />
    <telerik:RadNumericTextBox ID="txtReviewersNum" runat="server" Value="0" MinValue="0" />
    <telerik:RadNumericTextBox ID="txtScannersNum" runat="server" Value="0" MinValue="0" />
    <asp:CustomValidator ID="cvCompanyName" runat="server" ControlToValidate="txtCompanyName" ValidateEmptyText="true" Display="Dynamic" OnServerValidate="cvCompanyName_ServerValidate" />
</form>
</body>
</html>
