<%@ Page Language="C#" AutoEventWireup="true" Inherits="ViewerTree" %>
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
    <telerik:RadTreeView ID="queriesTree" runat="server" />
    <div id="diverror" runat="server"></div>
    <script type="text/javascript">
        // A node picked in the tree (scan, severity or query) shows its results in the grid frame.
        document.addEventListener('click', function (e) {
            var a = e.target.closest ? e.target.closest('a.rtIn') : null, g = parent.frames['gridFrame'];
            if (!a || !g || e.target.className == 'cwelink') return;
            e.preventDefault();
            var li = a.parentNode, d = g.document;
            d.getElementById('hdnQueryType').value = li.getAttribute('nodetype');
            d.getElementById('hdnQueryID').value = li.getAttribute('data-value');
            d.getElementById('hdnSelectedPathID').value = '';
            g.RefreshGrid();
        });
    </script>
</form>
</body>
</html>
