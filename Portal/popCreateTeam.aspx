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
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadButton ID="btnCreateTeam" runat="server" OnClick="btnCreateTeam_Click" />
    <asp:CustomValidator ID="cvSelectTeam" runat="server" Display="Dynamic" OnServerValidate="cvSelectTeam_ServerValidate" />
    <asp:CustomValidator ID="cvTeamName" runat="server" Display="Dynamic" OnServerValidate="cvTeamName_ServerValidate" />
    <telerik:RadTreeView ID="groupsTree" runat="server" OnNodeExpand="groupsTree_NodeExpand" />
    <span id="lblInstruction" runat="server"></span>
    <span id="lblTeamName" runat="server"></span>
    <asp:Label ID="ltOrgTree" runat="server" />
    <asp:RequiredFieldValidator ID="rqfTeamName" runat="server" ControlToValidate="txtTeamName" Display="Dynamic" />
    <asp:Label ID="TitleLabel" runat="server" />
    <asp:TextBox ID="txtTeamName" runat="server" />
</form>
</body>
</html>
