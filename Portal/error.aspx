<%@ Page Language="C#" AutoEventWireup="true" Inherits="Error" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <asp:Label ID="LabelText" runat="server" CssClass="error" />
</asp:Content>
