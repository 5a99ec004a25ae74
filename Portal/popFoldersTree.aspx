<%@ Page Language="C#" AutoEventWireup="true" Inherits="popFoldersTree" %>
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
    <h2><asp:Label ID="lblTitle" runat="server" /></h2>
    <table>
        <tr id="trselectroot" runat="server">
            <td><span id="lblRoot" runat="server"></span></td>
            <td><asp:TextBox ID="txtPath" runat="server" />
                <telerik:RadButton ID="btnGo" runat="server" /></td>
        </tr>
        <tr id="trgit" runat="server" visible="false">
            <td></td>
            <td><telerik:RadComboBox ID="cmbGit" runat="server" /></td>
        </tr>
    </table>
    <telerik:RadTreeView ID="rdFoldersTree" runat="server" CheckBoxes="true" OnClientNodePopulating="nodePopulating">
        <WebServiceSettings Path="popFoldersTree.aspx" Method="GetNodes" />
    </telerik:RadTreeView>
    <telerik:RadButton ID="btnOk" runat="server" AutoPostBack="false" OnClientClicked="setPath" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
<script type="text/javascript">
    // A node expands through the page method GetNodes, which takes the tree type from the context; OK keeps the
    // checked folders through SetPath (';'-separated) and closes the dialog.
    var treeType = '<%= TreeType %>';
    function nodePopulating(sender, args) { args.get_context()['treetype'] = treeType; }
    function setPath() {
        var paths = [], boxes = document.querySelectorAll('#rdFoldersTree input[type=checkbox]:checked');
        for (var i = 0; i < boxes.length; i++) paths.push(boxes[i].parentNode.getAttribute('data-value'));
        var x = new XMLHttpRequest();
        x.open('POST', 'popFoldersTree.aspx/SetPath', true);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) closeSelf(true); };
        x.send(JSON.stringify({ i_Path: paths.join(';'), i_TreeType: treeType }));
    }
</script>
</body>
</html>
