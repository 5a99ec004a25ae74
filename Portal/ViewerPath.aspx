<%@ Page Language="C#" AutoEventWireup="true" Inherits="ViewerPath" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <telerik:RadScriptManager ID="scriptMng" runat="server" EnablePageMethods="true" />
    <telerik:RadAjaxLoadingPanel ID="pnlLoading" runat="server" />
    <div id="diverror" runat="server"></div>
</form>
</body>
</html>
