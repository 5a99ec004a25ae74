<%@ Page Language="C#" AutoEventWireup="true" Inherits="ViewerCode" %>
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
    <telerik:RadTabStrip ID="codeTabs" runat="server"><Tabs><telerik:RadTab Text="1" /></Tabs></telerik:RadTabStrip>
    <div id="diverror" runat="server"></div>
</form>
</body>
</html>
