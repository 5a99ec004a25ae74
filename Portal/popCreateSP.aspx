<%@ Page Language="C#" AutoEventWireup="true" Inherits="popCreateSP" %>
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
    <telerik:RadScriptBlock ID="radScrBlck1" runat="server" />
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="pnlLoading" runat="server" />
    <telerik:RadAjaxManager ID="PageAjaxManager" runat="server" />
    <asp:Panel ID="pnlMain" runat="server">
    <h2 id="lblTitle" runat="server"></h2>
    <p id="lblInstruction" runat="server"></p>
    <table>
        <tr><td><asp:Label ID="ltOrgTree" runat="server" /></td>
            <td><telerik:RadTreeView ID="groupsTree" runat="server" />
                <asp:CustomValidator ID="cvSelectSP" runat="server" Display="Dynamic" OnServerValidate="cvSelectSP_ServerValidate" /></td></tr>
        <tr><td><span id="lblSPName" runat="server"></span></td>
            <td><asp:TextBox ID="txtSPName" runat="server" />
                <asp:RegularExpressionValidator ID="reSPName" runat="server" ControlToValidate="txtSPName" Display="Dynamic" ValidationExpression="[^&lt;&gt;]{1,100}" />
                <asp:CustomValidator ID="cvSPName" runat="server" Display="Dynamic" OnServerValidate="cvSPName_ServerValidate" /></td></tr>
        <tr><td><span id="lblSPManagers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtSPManagersNum" runat="server" Value="0" MinValue="0" />
                <span id="lblAvail" runat="server"></span> <span id="availSPManagers" runat="server"></span></td></tr>
        <tr><td><span id="lblCompanyManagers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtCompanyManagers" runat="server" Value="0" MinValue="0" />
                <span id="lblAvail3" runat="server"></span> <span id="availCompanyManagers" runat="server"></span></td></tr>
        <tr><td><span id="lblReviewers" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtReviewersNum" runat="server" Value="0" MinValue="0" />
                <span id="lblAvail2" runat="server"></span> <span id="availReviewers" runat="server"></span></td></tr>
        <tr><td><span id="lblScanners" runat="server"></span></td>
            <td><telerik:RadNumericTextBox ID="txtScannersNum" runat="server" Value="0" MinValue="0" />
                <span id="lblAvail1" runat="server"></span> <span id="availScanners" runat="server"></span></td></tr>
    </table>
    <telerik:RadButton ID="btnCreateSP" runat="server" OnClick="btnCreateSP_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    </asp:Panel>
</form>
</body>
</html>
