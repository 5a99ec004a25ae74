<%@ Control Language="C#" AutoEventWireup="true" Inherits="windowControl" %>
    <telerik:RadButton ID="btnOk" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
