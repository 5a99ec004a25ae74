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
    <telerik:RadButton ID="btnBack" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadButton ID="btnCancel1" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadButton ID="btnCancel2" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadButton ID="btnCreateUser" runat="server" OnClick="btnCreateUser_Click" />
    <telerik:RadButton ID="btnNext" runat="server" />
    <telerik:RadButton ID="btnOk" runat="server" />
    <asp:CustomValidator ID="casEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" OnServerValidate="IsValidUserName" />
    <asp:CompareValidator ID="cmpPwd" runat="server" ControlToValidate="txtPwdConfirm" ControlToCompare="txtPassword" Display="Dynamic" />
    <telerik:RadComboBox ID="ddlCountry" runat="server"><Items><telerik:RadComboBoxItem Value="0" Text="0" /></Items></telerik:RadComboBox>
    <telerik:RadComboBox ID="ddlLanguage" runat="server" />
    <telerik:RadComboBox ID="ddlRole" runat="server" />
    <telerik:RadDatePicker ID="expirationDate" runat="server" />
    <telerik:RadTreeView ID="groupsTree" runat="server" CheckBoxes="true" OnNodeExpand="groupsTree_NodeExpand" OnNodeCheck="PageTreeView_NodeCheck" />
    <asp:HiddenField ID="hdnUpn" runat="server" />
    <iframe id="ifrmExistingUsers" runat="server"></iframe>
    <img id="imgDomUser" runat="server" src="Images/ico/imgDomUser.png" alt="" />
    <img id="imgGroupLookup" runat="server" src="Images/ico/imgGroupLookup.png" alt="" />
    <span id="lblCell" runat="server"></span>
    <span id="lblConfPwd" runat="server"></span>
    <span id="lblCountry" runat="server"></span>
    <span id="lblDomUser" runat="server"></span>
    <span id="lblDomUsers" runat="server"></span>
    <span id="lblEmail" runat="server"></span>
    <asp:Label ID="lblError" runat="server" />
    <span id="lblExpired" runat="server"></span>
    <span id="lblFName" runat="server"></span>
    <span id="lblGroup" runat="server"></span>
    <span id="lblJob" runat="server"></span>
    <span id="lblLanguage" runat="server"></span>
    <span id="lblLName" runat="server"></span>
    <asp:Label ID="lblPageTitle" runat="server" />
    <span id="lblPhone" runat="server"></span>
    <span id="lblPwd" runat="server"></span>
    <span id="lblRole" runat="server"></span>
    <span id="lblSelectTeam" runat="server"></span>
    <span id="lblSkype" runat="server"></span>
    <asp:Literal ID="ltAddUser" runat="server" />
    <asp:Panel ID="pnlMain" runat="server" />
    <asp:Panel ID="pnlNoLicense" runat="server" />
    <asp:RadioButtonList ID="rblUserType" runat="server"><asp:ListItem Value="0" Text="0" /><asp:ListItem Value="1" Text="1" /></asp:RadioButtonList>
    <asp:RadioButtonList ID="rbSelectType" runat="server"><asp:ListItem Value="0" Text="0" /><asp:ListItem Value="1" Text="1" /></asp:RadioButtonList>
    <asp:RegularExpressionValidator ID="revCellPhone" runat="server" ControlToValidate="txtCell" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="revPassword" runat="server" ControlToValidate="txtPassword" ValidationExpression="[\s\S]{6,}" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="revPhone" runat="server" ControlToValidate="txtPhone" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfDomainUser" runat="server" ControlToValidate="txtDomainUser" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtFirstName" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfGroups" runat="server" ControlToValidate="txtGroup" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfLName" runat="server" ControlToValidate="txtLastName" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfPassword" runat="server" ControlToValidate="txtPassword" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfPhone" runat="server" ControlToValidate="txtPhone" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfPwdConfirm" runat="server" ControlToValidate="txtPwdConfirm" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfRole" runat="server" ControlToValidate="ddlRole" Display="Dynamic" />
    <table><tr id="trDomUser" runat="server"><td></td></tr></table>
    <table><tr id="trPwd" runat="server"><td></td></tr></table>
    <table><tr id="trPwd1" runat="server"><td></td></tr></table>
    <asp:TextBox ID="txtCell" runat="server" />
    <asp:TextBox ID="txtDomainUser" runat="server" />
    <asp:TextBox ID="txtEmail" runat="server" />
    <asp:TextBox ID="txtFirstName" runat="server" />
    <asp:TextBox ID="txtGroup" runat="server" />
    <asp:TextBox ID="txtJobTitle" runat="server" />
    <asp:TextBox ID="txtLastName" runat="server" />
    <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
    <asp:TextBox ID="txtPwdConfirm" runat="server" TextMode="Password" />
    <asp:TextBox ID="txtPhone" runat="server" />
    <asp:TextBox ID="txtSkype" runat="server" />
    <span id="userModeError" runat="server"></span>
</form>
</body>
</html>
