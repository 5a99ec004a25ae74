<%@ Page Language="C#" AutoEventWireup="true" Inherits="CompareViewerGrid" %>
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
    <asp:HiddenField ID="hdnQueryID" runat="server" />
    <asp:HiddenField ID="hdnSelectedPathID" runat="server" />
    <cx:CxGrid ID="ResultsGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="PathID,ScanID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="ResultID" DataField="ResultID" HeaderText="ResultID" />
          <telerik:GridBoundColumn UniqueName="SourceFolder" DataField="SourceFolder" HeaderText="SourceFolder" />
          <telerik:GridBoundColumn UniqueName="SourceFilename" DataField="SourceFilename" HeaderText="SourceFilename" />
          <telerik:GridBoundColumn UniqueName="SourceLine" DataField="SourceLine" HeaderText="SourceLine" />
          <telerik:GridBoundColumn UniqueName="SourceObject" DataField="SourceObject" HeaderText="SourceObject" />
          <telerik:GridBoundColumn UniqueName="DestinationFolder" DataField="DestinationFolder" HeaderText="DestinationFolder" />
          <telerik:GridBoundColumn UniqueName="DestinationFilename" DataField="DestinationFilename" HeaderText="DestinationFilename" />
          <telerik:GridBoundColumn UniqueName="DestinationLine" DataField="DestinationLine" HeaderText="DestinationLine" />
          <telerik:GridBoundColumn UniqueName="DestinationObject" DataField="DestinationObject" HeaderText="DestinationObject" />
          <telerik:GridTemplateColumn UniqueName="StateDescription" DataField="StateDescription" HeaderText="StateDescription">
            <ItemTemplate><%# Eval("StateDescription") %></ItemTemplate>
            <FilterTemplate><telerik:RadComboBox ID="cmbStateFilter" runat="server" /></FilterTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridTemplateColumn UniqueName="SeverityDescription" DataField="SeverityDescription" HeaderText="SeverityDescription">
            <ItemTemplate><%# Eval("SeverityDescription") %></ItemTemplate>
            <FilterTemplate><telerik:RadComboBox ID="cmbSeverityFilter" runat="server" /></FilterTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="Comment" DataField="Comment" HeaderText="Comment" />
          <telerik:GridTemplateColumn UniqueName="ChkBx" HeaderText="">
            <ItemTemplate><asp:CheckBox ID="chkSel" runat="server" /></ItemTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="AssignedUser" DataField="AssignedUser" HeaderText="AssignedUser" />
          <telerik:GridBoundColumn UniqueName="QueryName" DataField="QueryName" HeaderText="QueryName" />
          <telerik:GridTemplateColumn UniqueName="ResultStatus" DataField="ResultStatus" HeaderText="ResultStatus">
            <ItemTemplate><%# Eval("ResultStatusString") %></ItemTemplate>
            <FilterTemplate><telerik:RadComboBox ID="cmbResultStatus" runat="server" /></FilterTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <table>
        <tr>
            <td><asp:Literal ID="ltCommentTitle" runat="server" /></td>
            <td><asp:TextBox ID="txtCmmt" runat="server" /></td>
        </tr>
    </table>
    <telerik:RadButton ID="btnSave" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
</body>
</html>
