<%@ Page Language="C#" AutoEventWireup="true" Inherits="SourcePullingDialog" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="PageScriptManager" runat="server" EnablePageMethods="true" />
    <telerik:RadScriptBlock ID="radScrBlck1" runat="server" />
    <telerik:RadFormDecorator ID="PageFormDecorator" runat="server" />
    <telerik:RadAjaxPanel ID="PageAjaxPanel" runat="server">
        <div id="Container" runat="server">
            <table>
                <tr>
                    <td><asp:Label ID="TitleLabel" runat="server" /></td>
                    <td><telerik:RadComboBox ID="ActionsDropDownList" runat="server" /></td>
                </tr>
            </table>
            <div id="ErrorDiv" runat="server"></div>
            <telerik:RadTreeView ID="PageTreeView" runat="server" OnNodeExpand="PageTreeView_NodeExpand" />
            <asp:TextBox ID="PathTextBox" runat="server" />
            <div><asp:CheckBox ID="IncludeSubFoldersCheckBox" runat="server" /> <asp:Label ID="IncludeSubFolders" runat="server" /></div>
            <telerik:RadButton ID="OkButton" runat="server" OnClick="OkButton_Click" />
            <telerik:RadButton ID="CancelButton" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
        </div>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxLoadingPanel ID="PageLoadingPanel" runat="server"><asp:Image ID="LoadingImage" runat="server" /></telerik:RadAjaxLoadingPanel>
</form>
</body>
</html>
