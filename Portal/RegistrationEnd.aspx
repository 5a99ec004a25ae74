<%@ Page Language="C#" AutoEventWireup="true" Inherits="RegistrationEnd" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <span id="lblPageTitle" runat="server"></span>
    <div id="HtmlDiv" runat="server"></div>
    <div id="TitleDiv" runat="server"></div>
    <div id="ContentDiv" runat="server"></div>
    <asp:HyperLink ID="LoginLink" runat="server" NavigateUrl="login.aspx" />
</asp:Content>
