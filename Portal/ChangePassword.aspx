<%@ Page Language="C#" AutoEventWireup="true" Inherits="ChangePassword" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadAjaxLoadingPanel ID="pnlLoading" runat="server" />
    <telerik:RadAjaxManager ID="ajaxMngr" runat="server" />
    <asp:Panel ID="pnlWrap" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <table>
        <tr><td><span id="lblOldPwd" runat="server"></span></td>
            <td><asp:TextBox ID="txtOldPwd" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="rqfOldPwd" runat="server" ControlToValidate="txtOldPwd" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblNewPwd" runat="server"></span></td>
            <td><asp:TextBox ID="txtNewPwd" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="rqfNewPwd" runat="server" ControlToValidate="txtNewPwd" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revNewPwd" runat="server" ControlToValidate="txtNewPwd" ValidationExpression="[\s\S]{6,}" Display="Dynamic" /></td></tr>
        <tr><td><span id="lblConfpwd" runat="server"></span></td>
            <td><asp:TextBox ID="txtConfPwd" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="rqfConfPwd" runat="server" ControlToValidate="txtConfPwd" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="revConfPwd" runat="server" ControlToValidate="txtConfPwd" ValidationExpression="[\s\S]{6,}" Display="Dynamic" />
                <asp:CompareValidator ID="cmvConfPwd" runat="server" ControlToValidate="txtConfPwd" ControlToCompare="txtNewPwd" Display="Dynamic" /></td></tr>
    </table>
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="SubmitButton_Click" />
    </asp:Panel>
</asp:Content>
