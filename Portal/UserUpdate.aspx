<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserUpdate" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="SendButton_Click" />
    <telerik:RadButton ID="btnUpdatePassword" runat="server" ValidationGroup="Password" OnClick="btnUpdatePassword_Click" />
    <asp:CompareValidator ID="cmvConfPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtConfPwd" ControlToCompare="txtNewPwd" Display="Dynamic" />
    <asp:CustomValidator ID="cvCell" runat="server" ControlToValidate="txtCell" Display="Dynamic" />
    <asp:CustomValidator ID="cvSkype" runat="server" ControlToValidate="txtSkype" Display="Dynamic" />
    <telerik:RadComboBox ID="ddlLanguage" runat="server" />
    <span id="lblCell" runat="server"></span>
    <span id="lblChangePassword" runat="server"></span>
    <span id="lblConfpwd" runat="server"></span>
    <span id="lblEmail" runat="server"></span>
    <span id="lblFName" runat="server"></span>
    <span id="lblJob" runat="server"></span>
    <span id="lblLanguage" runat="server"></span>
    <span id="lblLName" runat="server"></span>
    <span id="lblNewPwd" runat="server"></span>
    <span id="lblOldPwd" runat="server"></span>
    <span id="lblPageTitle" runat="server"></span>
    <span id="lblPhone" runat="server"></span>
    <span id="lblSkype" runat="server"></span>
    <span id="lblUserProfile" runat="server"></span>
    <asp:RegularExpressionValidator ID="revCell" runat="server" ControlToValidate="txtCell" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="revConfPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtConfPwd" ValidationExpression="[\s\S]{6,}" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="revNewPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtNewPwd" ValidationExpression="[\s\S]{6,}" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="revPhone" runat="server" ControlToValidate="txtPhone" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfConfPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtConfPwd" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtFName" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfJob" runat="server" ControlToValidate="txtJobTitle" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfLName" runat="server" ControlToValidate="txtLName" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfNewPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtNewPwd" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfOldPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtOldPwd" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfPhone" runat="server" ControlToValidate="txtPhone" Display="Dynamic" />
    <asp:TextBox ID="txtCell" runat="server" />
    <asp:TextBox ID="txtConfPwd" runat="server" TextMode="Password" />
    <asp:TextBox ID="txtEmail" runat="server" />
    <asp:TextBox ID="txtFName" runat="server" />
    <asp:TextBox ID="txtJobTitle" runat="server" />
    <asp:TextBox ID="txtLName" runat="server" />
    <asp:TextBox ID="txtNewPwd" runat="server" TextMode="Password" />
    <asp:TextBox ID="txtOldPwd" runat="server" TextMode="Password" />
    <asp:TextBox ID="txtPhone" runat="server" />
    <asp:TextBox ID="txtSkype" runat="server" />
</asp:Content>
