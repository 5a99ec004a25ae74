<%@ Page Language="C#" AutoEventWireup="true" Inherits="popCreateTeam" %>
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
    <h2><asp:Label ID="TitleLabel" runat="server" /></h2>
    <p id="lblInstruction" runat="server"></p>
    <table>
        <tr><td><asp:Label ID="ltOrgTree" runat="server" /></td>
            <td><telerik:RadTreeView ID="groupsTree" runat="server" OnNodeExpand="groupsTree_NodeExpand" />
                <asp:CustomValidator ID="cvSelectTeam" runat="server" Display="Dynamic" OnServerValidate="cvSelectTeam_ServerValidate" /></td></tr>
        <tr><td><span id="lblTeamName" runat="server"></span></td>
            <td><asp:TextBox ID="txtTeamName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfTeamName" runat="server" ControlToValidate="txtTeamName" Display="Dynamic" />
                <asp:CustomValidator ID="cvTeamName" runat="server" Display="Dynamic" OnServerValidate="cvTeamName_ServerValidate" /></td></tr>
    </table>
    <telerik:RadButton ID="btnCreateTeam" runat="server" OnClick="btnCreateTeam_Click" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
</body>
</html>
