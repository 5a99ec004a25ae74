<%@ Page Language="C#" AutoEventWireup="true" Inherits="Registration" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <div id="TitleDiv" runat="server"></div>
    <div id="HtmlDiv" runat="server"></div>
    <table>
        <tr><td><asp:Label ID="EmailLabel" runat="server" /></td>
            <td><asp:TextBox ID="EmailTextBox" runat="server" />
                <asp:RequiredFieldValidator ID="EmailRequiredFieldValidator" runat="server" ControlToValidate="EmailTextBox" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="EmailTextBoxRegularExpressionValidator" runat="server" ControlToValidate="EmailTextBox" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="FirstNameLabel" runat="server" /></td>
            <td><asp:TextBox ID="FirstNameTextBox" runat="server" />
                <asp:RequiredFieldValidator ID="FirstNameRequiredFieldValidator" runat="server" ControlToValidate="FirstNameTextBox" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="LastNameLabel" runat="server" /></td>
            <td><asp:TextBox ID="LastNameTextBox" runat="server" />
                <asp:RequiredFieldValidator ID="LastNameRequiredFieldValidator" runat="server" ControlToValidate="LastNameTextBox" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="PasswordLabel" runat="server" /></td>
            <td><asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="PasswordRequiredFieldValidator" runat="server" ControlToValidate="PasswordTextBox" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="PasswordTextBoxRegularExpressionValidator" runat="server" ControlToValidate="PasswordTextBox" ValidationExpression="[\s\S]{6,}" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="JobTitleLabel" runat="server" /></td>
            <td><asp:TextBox ID="JobTitleTextBox" runat="server" />
                <asp:RequiredFieldValidator ID="JobTitleRequiredFieldValidator" runat="server" ControlToValidate="JobTitleTextBox" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="PhoneLabel" runat="server" /></td>
            <td><asp:TextBox ID="PhoneTextBox" runat="server" />
                <asp:RequiredFieldValidator ID="PhoneRequiredFieldValidator" runat="server" ControlToValidate="PhoneTextBox" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="CellPhoneLabel" runat="server" /></td>
            <td><asp:TextBox ID="CellPhoneTextBox" runat="server" /></td></tr>
        <tr><td><asp:Label ID="SkypeLabel" runat="server" /></td>
            <td><asp:TextBox ID="SkypeTextBox" runat="server" /></td></tr>
        <tr><td><asp:Label ID="CountryLabel" runat="server" /></td>
            <td><telerik:RadComboBox ID="CountryComboBox" runat="server"><Items><telerik:RadComboBoxItem Text="" Value="" /><telerik:RadComboBoxItem Text="Australia" Value="Australia" /><telerik:RadComboBoxItem Text="Austria" Value="Austria" /><telerik:RadComboBoxItem Text="Belgium" Value="Belgium" /><telerik:RadComboBoxItem Text="Brazil" Value="Brazil" /><telerik:RadComboBoxItem Text="Canada" Value="Canada" /><telerik:RadComboBoxItem Text="China" Value="China" /><telerik:RadComboBoxItem Text="Denmark" Value="Denmark" /><telerik:RadComboBoxItem Text="Finland" Value="Finland" /><telerik:RadComboBoxItem Text="France" Value="France" /><telerik:RadComboBoxItem Text="Germany" Value="Germany" /><telerik:RadComboBoxItem Text="India" Value="India" /><telerik:RadComboBoxItem Text="Ireland" Value="Ireland" /><telerik:RadComboBoxItem Text="Israel" Value="Israel" /><telerik:RadComboBoxItem Text="Italy" Value="Italy" /><telerik:RadComboBoxItem Text="Japan" Value="Japan" /><telerik:RadComboBoxItem Text="Mexico" Value="Mexico" /><telerik:RadComboBoxItem Text="Netherlands" Value="Netherlands" /><telerik:RadComboBoxItem Text="New Zealand" Value="New Zealand" /><telerik:RadComboBoxItem Text="Norway" Value="Norway" /><telerik:RadComboBoxItem Text="Poland" Value="Poland" /><telerik:RadComboBoxItem Text="Portugal" Value="Portugal" /><telerik:RadComboBoxItem Text="Singapore" Value="Singapore" /><telerik:RadComboBoxItem Text="South Africa" Value="South Africa" /><telerik:RadComboBoxItem Text="Spain" Value="Spain" /><telerik:RadComboBoxItem Text="Sweden" Value="Sweden" /><telerik:RadComboBoxItem Text="Switzerland" Value="Switzerland" /><telerik:RadComboBoxItem Text="United Kingdom" Value="United Kingdom" /><telerik:RadComboBoxItem Text="United States" Value="United States" /></Items></telerik:RadComboBox>
                <asp:RequiredFieldValidator ID="CountryRequiredFieldValidator" runat="server" ControlToValidate="CountryComboBox" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="CompanyLabel" runat="server" /></td>
            <td><telerik:RadComboBox ID="CompanyComboBox" runat="server" />
                <asp:RequiredFieldValidator ID="CompanyRequiredFieldValidator" runat="server" ControlToValidate="CompanyComboBox" Display="Dynamic" /></td></tr>
        <tr><td></td><td><telerik:RadCaptcha ID="FormCaptcha" runat="server" /></td></tr>
    </table>
    <telerik:RadButton ID="SendButton" runat="server" OnClick="SendButton_Click" />
</asp:Content>
