<%@ Page Language="C#" AutoEventWireup="true" Inherits="GenerateScanReport" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
    <table id="tblMsg" runat="server"><tr><td></td></tr></table>
    <img id="imgLoad" runat="server" src="Images/ico/imgLoad.png" alt="" />
    <a id="lnk2report" runat="server" href="#"></a>
    <telerik:RadButton ID="btnOk" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <asp:Button ID="btnRefresh" runat="server" style="display:none" OnClick="btnRefresh_Click" />
</form>
</body>
</html>
