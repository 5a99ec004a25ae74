<%@ Page Language="C#" AutoEventWireup="true" Inherits="RegistrationEnd" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <div id="TitleDiv" runat="server"></div>
    <div id="ContentDiv" runat="server"></div>
    <div id="HtmlDiv" runat="server"></div>
    <p><asp:HyperLink ID="LoginLink" runat="server" NavigateUrl="login.aspx" /></p>
</asp:Content>
