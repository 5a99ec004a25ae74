<%@ Page Language="C#" AutoEventWireup="true" Inherits="popCreateUser" %>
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
    <h2><asp:Label ID="lblPageTitle" runat="server" /></h2>
    <asp:RadioButtonList ID="rbSelectType" runat="server"><asp:ListItem Value="0" Text="0" /><asp:ListItem Value="1" Text="1" /></asp:RadioButtonList>
    <span id="userModeError" runat="server"></span>
    <telerik:RadButton ID="btnNext" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <iframe id="ifrmExistingUsers" runat="server"></iframe>
    <asp:Panel ID="pnlMain" runat="server">
    <h3><asp:Literal ID="ltAddUser" runat="server" /></h3>
    <table>
        <tr><td><span id="lblFName" runat="server"></span></td>
            <td><asp:TextBox ID="txtFirstName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtFirstName" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblLName" runat="server"></span></td>
            <td><asp:TextBox ID="txtLastName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfLName" runat="server" ControlToValidate="txtLastName" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblJob" runat="server"></span></td>
            <td><asp:TextBox ID="txtJobTitle" runat="server" /></td></tr>
        <tr><td><span id="lblPhone" runat="server"></span></td>
            <td><asp:TextBox ID="txtPhone" runat="server" />
                <asp:RequiredFieldValidator ID="rqfPhone" runat="server" ControlToValidate="txtPhone" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revPhone" runat="server" ControlToValidate="txtPhone" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblCell" runat="server"></span></td>
            <td><asp:TextBox ID="txtCell" runat="server" />
                <asp:RegularExpressionValidator ID="revCellPhone" runat="server" ControlToValidate="txtCell" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblSkype" runat="server"></span></td>
            <td><asp:TextBox ID="txtSkype" runat="server" /></td></tr>
        <tr><td><span id="lblCountry" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlCountry" runat="server"><Items><telerik:RadComboBoxItem Value="0" Text="0" /></Items></telerik:RadComboBox></td></tr>
        <tr><td></td>
            <td><asp:RadioButtonList ID="rblUserType" runat="server"><asp:ListItem Value="0" Text="0" Selected="True" /><asp:ListItem Value="1" Text="1" /></asp:RadioButtonList></td></tr>
        <tr id="trDomUser" runat="server"><td><span id="lblDomUser" runat="server"></span></td>
            <td><asp:TextBox ID="txtDomainUser" runat="server" />
                <img id="imgDomUser" runat="server" src="Images/ico/imgDomUser.png" alt="" /> <span id="lblDomUsers" runat="server"></span>
                <asp:HiddenField ID="hdnUpn" runat="server" />
                <asp:RequiredFieldValidator ID="rqfDomainUser" runat="server" ControlToValidate="txtDomainUser" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblEmail" runat="server"></span></td>
            <td><asp:TextBox ID="txtEmail" runat="server" />
                <asp:RequiredFieldValidator ID="rqfEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" />
                <asp:CustomValidator ID="casEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" OnServerValidate="IsValidUserName" /></td></tr>
        <tr id="trPwd" runat="server"><td><span id="lblPwd" runat="server"></span></td>
            <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="rqfPassword" runat="server" ControlToValidate="txtPassword" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revPassword" runat="server" ControlToValidate="txtPassword" ValidationExpression="[\s\S]{6,}" Display="Dynamic" /></td></tr>
        <tr id="trPwd1" runat="server"><td><span id="lblConfPwd" runat="server"></span></td>
            <td><asp:TextBox ID="txtPwdConfirm" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="rqfPwdConfirm" runat="server" ControlToValidate="txtPwdConfirm" Display="Dynamic" />
                <asp:CompareValidator ID="cmpPwd" runat="server" ControlToValidate="txtPwdConfirm" ControlToCompare="txtPassword" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblRole" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlRole" runat="server" />
                <asp:RequiredFieldValidator ID="rqfRole" runat="server" ControlToValidate="ddlRole" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblGroup" runat="server"></span></td>
            <td><asp:TextBox ID="txtGroup" runat="server" />
                <img id="imgGroupLookup" runat="server" src="Images/ico/imgGroupLookup.png" alt="" />
                <asp:RequiredFieldValidator ID="rqfGroups" runat="server" ControlToValidate="txtGroup" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblSelectTeam" runat="server"></span></td>
            <td><telerik:RadTreeView ID="groupsTree" runat="server" CheckBoxes="true" OnNodeExpand="groupsTree_NodeExpand" OnNodeCheck="PageTreeView_NodeCheck" /></td></tr>
        <tr><td><span id="lblLanguage" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlLanguage" runat="server" /></td></tr>
        <tr><td><span id="lblExpired" runat="server"></span></td>
            <td><telerik:RadDatePicker ID="expirationDate" runat="server" /></td></tr>
    </table>
    <telerik:RadButton ID="btnCreateUser" runat="server" OnClick="btnCreateUser_Click" />
    <telerik:RadButton ID="btnBack" runat="server" />
    <telerik:RadButton ID="btnCancel1" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    </asp:Panel>
    <asp:Panel ID="pnlNoLicense" runat="server" CssClass="hidden">
    <asp:Label ID="lblError" runat="server" />
    <telerik:RadButton ID="btnOk" runat="server" />
    <telerik:RadButton ID="btnCancel2" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    </asp:Panel>
</form>
</body>
</html>
