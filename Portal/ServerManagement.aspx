<%@ Page Language="C#" AutoEventWireup="true" Inherits="ServerManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadButton ID="btnCancel" runat="server" OnClick="btnUpdate_Click" />
    <telerik:RadButton ID="btnCurrentAddress" runat="server" />
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <asp:CheckBox ID="cbAutoSignIn" runat="server" />
    <asp:CheckBox ID="ChkUseDefaultCredent" runat="server" />
    <asp:DropDownList ID="ddlEncrType" runat="server"><asp:ListItem Value="None" Text="None" /><asp:ListItem Value="TLS" Text="TLS" /><asp:ListItem Value="SSL" Text="SSL" /></asp:DropDownList>
    <telerik:RadComboBox ID="ddlLanguage" runat="server" />
    <div id="errormsg" runat="server"></div>
    <span id="lblAutoSignIn" runat="server"></span>
    <span id="lblEncryptType" runat="server"></span>
    <span id="lblExecFolder" runat="server"></span>
    <span id="lblHost" runat="server"></span>
    <span id="lblLanguage" runat="server"></span>
    <span id="lblMaxConcurScans" runat="server"></span>
    <span id="lblPageTitle" runat="server"></span>
    <span id="lblPort" runat="server"></span>
    <span id="lblPwd" runat="server"></span>
    <span id="lblReportsFolder" runat="server"></span>
    <span id="lblResultsFolder" runat="server"></span>
    <span id="lblServerSettings" runat="server"></span>
    <span id="lblSMTPSett" runat="server"></span>
    <span id="lblTimeCompletedTask" runat="server"></span>
    <span id="lblUseDefaultCredent" runat="server"></span>
    <span id="lblUserName" runat="server"></span>
    <span id="lblWebServer" runat="server"></span>
    <telerik:RadNumericTextBox ID="numMaxConCurrScans" runat="server" />
    <telerik:RadNumericTextBox ID="numPort" runat="server" />
    <telerik:RadNumericTextBox ID="numTimeCompletedTask" runat="server" />
    <asp:Panel ID="pnlWrapper" runat="server" />
    <asp:Panel ID="pnlWrapperServer" runat="server" />
    <asp:RegularExpressionValidator ID="revWebServer" runat="server" ControlToValidate="txtWebServer" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfExecFolder" runat="server" ControlToValidate="txtExecFolder" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfHost" runat="server" ControlToValidate="txtHost" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfPort" runat="server" ControlToValidate="numPort" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfPwd" runat="server" ControlToValidate="txtPwd" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfReportsFolder" runat="server" ControlToValidate="txtReportsFolder" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfResultsFolder" runat="server" ControlToValidate="txtResultsFolder" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfUserName" runat="server" ControlToValidate="txtUserName" Display="Dynamic" />
    <asp:TextBox ID="txtExecFolder" runat="server" />
    <asp:TextBox ID="txtHost" runat="server" />
    <asp:TextBox ID="txtPwd" runat="server" TextMode="Password" />
    <asp:TextBox ID="txtReportsFolder" runat="server" />
    <asp:TextBox ID="txtResultsFolder" runat="server" />
    <asp:TextBox ID="txtUserName" runat="server" />
    <asp:TextBox ID="txtWebServer" runat="server" />
</asp:Content>
