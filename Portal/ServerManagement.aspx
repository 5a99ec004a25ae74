<%@ Page Language="C#" AutoEventWireup="true" Inherits="ServerManagement" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <asp:Panel ID="pnlWrapper" runat="server">
        <asp:Panel ID="pnlWrapperServer" runat="server">
            <h3 id="lblServerSettings" runat="server"></h3>
            <table>
                <tr>
                    <td><span id="lblExecFolder" runat="server"></span></td>
                    <td><asp:TextBox ID="txtExecFolder" runat="server" />
                        <asp:RequiredFieldValidator ID="rqfExecFolder" runat="server" ControlToValidate="txtExecFolder" Display="Dynamic" /></td>
                </tr>
                <tr>
                    <td><span id="lblReportsFolder" runat="server"></span></td>
                    <td><asp:TextBox ID="txtReportsFolder" runat="server" />
                        <asp:RequiredFieldValidator ID="rqfReportsFolder" runat="server" ControlToValidate="txtReportsFolder" Display="Dynamic" /></td>
                </tr>
                <tr>
                    <td><span id="lblResultsFolder" runat="server"></span></td>
                    <td><asp:TextBox ID="txtResultsFolder" runat="server" />
                        <asp:RequiredFieldValidator ID="rqfResultsFolder" runat="server" ControlToValidate="txtResultsFolder" Display="Dynamic" /></td>
                </tr>
                <tr>
                    <td><span id="lblTimeCompletedTask" runat="server"></span></td>
                    <td><telerik:RadNumericTextBox ID="numTimeCompletedTask" runat="server" /></td>
                </tr>
                <tr>
                    <td><span id="lblMaxConcurScans" runat="server"></span></td>
                    <td><telerik:RadNumericTextBox ID="numMaxConCurrScans" runat="server" /></td>
                </tr>
                <tr>
                    <td><span id="lblWebServer" runat="server"></span></td>
                    <td><asp:TextBox ID="txtWebServer" runat="server" />
                        <telerik:RadButton ID="btnCurrentAddress" runat="server" />
                        <asp:RegularExpressionValidator ID="revWebServer" runat="server" ControlToValidate="txtWebServer" Display="Dynamic" /></td>
                </tr>
                <tr>
                    <td><span id="lblAutoSignIn" runat="server"></span></td>
                    <td><asp:CheckBox ID="cbAutoSignIn" runat="server" /></td>
                </tr>
                <tr>
                    <td><span id="lblLanguage" runat="server"></span></td>
                    <td><telerik:RadComboBox ID="ddlLanguage" runat="server" /></td>
                </tr>
            </table>
        </asp:Panel>
        <h3 id="lblSMTPSett" runat="server"></h3>
        <table>
            <tr>
                <td><span id="lblHost" runat="server"></span></td>
                <td><asp:TextBox ID="txtHost" runat="server" />
                    <asp:RequiredFieldValidator ID="rqfHost" runat="server" ControlToValidate="txtHost" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><span id="lblPort" runat="server"></span></td>
                <td><telerik:RadNumericTextBox ID="numPort" runat="server" />
                    <asp:RequiredFieldValidator ID="rqfPort" runat="server" ControlToValidate="numPort" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><span id="lblEncryptType" runat="server"></span></td>
                <td><asp:DropDownList ID="ddlEncrType" runat="server"><asp:ListItem Value="None" Text="None" /><asp:ListItem Value="TLS" Text="TLS" /><asp:ListItem Value="SSL" Text="SSL" /></asp:DropDownList></td>
            </tr>
            <tr>
                <td><span id="lblUseDefaultCredent" runat="server"></span></td>
                <td><asp:CheckBox ID="ChkUseDefaultCredent" runat="server" /></td>
            </tr>
            <tr>
                <td><span id="lblUserName" runat="server"></span></td>
                <td><asp:TextBox ID="txtUserName" runat="server" />
                    <asp:RequiredFieldValidator ID="rqfUserName" runat="server" ControlToValidate="txtUserName" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><span id="lblPwd" runat="server"></span></td>
                <td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="rqfPwd" runat="server" ControlToValidate="txtPwd" Display="Dynamic" /></td>
            </tr>
        </table>
    </asp:Panel>
    <div id="errormsg" runat="server"></div>
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" OnClick="btnUpdate_Click" />
</asp:Content>
