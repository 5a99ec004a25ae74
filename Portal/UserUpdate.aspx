<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserUpdate" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <h3 id="lblUserProfile" runat="server"></h3>
    <table>
        <tr><td><span id="lblFName" runat="server"></span></td>
            <td><asp:TextBox ID="txtFName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtFName" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblLName" runat="server"></span></td>
            <td><asp:TextBox ID="txtLName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfLName" runat="server" ControlToValidate="txtLName" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblJob" runat="server"></span></td>
            <td><asp:TextBox ID="txtJobTitle" runat="server" />
                <asp:RequiredFieldValidator ID="rqfJob" runat="server" ControlToValidate="txtJobTitle" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblEmail" runat="server"></span></td>
            <td><asp:TextBox ID="txtEmail" runat="server" />
                <asp:RequiredFieldValidator ID="rqfEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblPhone" runat="server"></span></td>
            <td><asp:TextBox ID="txtPhone" runat="server" />
                <asp:RequiredFieldValidator ID="rqfPhone" runat="server" ControlToValidate="txtPhone" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revPhone" runat="server" ControlToValidate="txtPhone" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblCell" runat="server"></span></td>
            <td><asp:TextBox ID="txtCell" runat="server" />
                <asp:RegularExpressionValidator ID="revCell" runat="server" ControlToValidate="txtCell" ValidationExpression="[0-9()+\-. ]{3,30}" Display="Dynamic" />
                <asp:CustomValidator ID="cvCell" runat="server" ControlToValidate="txtCell" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblSkype" runat="server"></span></td>
            <td><asp:TextBox ID="txtSkype" runat="server" />
                <asp:CustomValidator ID="cvSkype" runat="server" ControlToValidate="txtSkype" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblLanguage" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlLanguage" runat="server" /></td></tr>
    </table>
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="SendButton_Click" />
    <h3 id="lblChangePassword" runat="server"></h3>
    <table>
        <tr><td><span id="lblOldPwd" runat="server"></span></td>
            <td><asp:TextBox ID="txtOldPwd" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="rqfOldPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtOldPwd" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblNewPwd" runat="server"></span></td>
            <td><asp:TextBox ID="txtNewPwd" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="rqfNewPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtNewPwd" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revNewPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtNewPwd" ValidationExpression="[\s\S]{6,}" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblConfpwd" runat="server"></span></td>
            <td><asp:TextBox ID="txtConfPwd" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="rqfConfPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtConfPwd" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revConfPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtConfPwd" ValidationExpression="[\s\S]{6,}" Display="Dynamic" />
                <asp:CompareValidator ID="cmvConfPwd" runat="server" ValidationGroup="Password" ControlToValidate="txtConfPwd" ControlToCompare="txtNewPwd" Display="Dynamic" /></td></tr>
    </table>
    <telerik:RadButton ID="btnUpdatePassword" runat="server" ValidationGroup="Password" OnClick="btnUpdatePassword_Click" />
</asp:Content>
