<%@ Page Language="C#" AutoEventWireup="true" Inherits="Registration" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <asp:Label ID="CellPhoneLabel" runat="server" />
    <asp:TextBox ID="CellPhoneTextBox" runat="server" />
    <telerik:RadComboBox ID="CompanyComboBox" runat="server" />
    <asp:Label ID="CompanyLabel" runat="server" />
    <asp:RequiredFieldValidator ID="CompanyRequiredFieldValidator" runat="server" ControlToValidate="CompanyComboBox" Display="Dynamic" />
    <telerik:RadComboBox ID="CountryComboBox" runat="server" />
    <asp:Label ID="CountryLabel" runat="server" />
    <asp:RequiredFieldValidator ID="CountryRequiredFieldValidator" runat="server" ControlToValidate="CountryComboBox" Display="Dynamic" />
    <asp:Label ID="EmailLabel" runat="server" />
    <asp:RequiredFieldValidator ID="EmailRequiredFieldValidator" runat="server" ControlToValidate="EmailTextBox" Display="Dynamic" />
    <asp:TextBox ID="EmailTextBox" runat="server" />
    <asp:RegularExpressionValidator ID="EmailTextBoxRegularExpressionValidator" runat="server" ControlToValidate="EmailTextBox" Display="Dynamic" />
    <asp:Label ID="FirstNameLabel" runat="server" />
    <asp:RequiredFieldValidator ID="FirstNameRequiredFieldValidator" runat="server" ControlToValidate="FirstNameTextBox" Display="Dynamic" />
    <asp:TextBox ID="FirstNameTextBox" runat="server" />
    <telerik:RadCaptcha ID="FormCaptcha" runat="server" />
    <div id="HtmlDiv" runat="server"></div>
    <asp:Label ID="JobTitleLabel" runat="server" />
    <asp:RequiredFieldValidator ID="JobTitleRequiredFieldValidator" runat="server" ControlToValidate="JobTitleTextBox" Display="Dynamic" />
    <asp:TextBox ID="JobTitleTextBox" runat="server" />
    <asp:Label ID="LastNameLabel" runat="server" />
    <asp:RequiredFieldValidator ID="LastNameRequiredFieldValidator" runat="server" ControlToValidate="LastNameTextBox" Display="Dynamic" />
    <asp:TextBox ID="LastNameTextBox" runat="server" />
    <span id="lblPageTitle" runat="server"></span>
    <asp:Label ID="PasswordLabel" runat="server" />
    <asp:RequiredFieldValidator ID="PasswordRequiredFieldValidator" runat="server" ControlToValidate="PasswordTextBox" Display="Dynamic" />
    <asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" />
    <asp:RegularExpressionValidator ID="PasswordTextBoxRegularExpressionValidator" runat="server" ControlToValidate="PasswordTextBox" Display="Dynamic" />
    <asp:Label ID="PhoneLabel" runat="server" />
    <asp:RequiredFieldValidator ID="PhoneRequiredFieldValidator" runat="server" ControlToValidate="PhoneTextBox" Display="Dynamic" />
    <asp:TextBox ID="PhoneTextBox" runat="server" />
    <telerik:RadButton ID="SendButton" runat="server" OnClick="SendButton_Click" />
    <asp:Label ID="SkypeLabel" runat="server" />
    <asp:TextBox ID="SkypeTextBox" runat="server" />
    <div id="TitleDiv" runat="server"></div>
</asp:Content>
