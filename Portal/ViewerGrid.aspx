<%@ Page Language="C#" AutoEventWireup="true" Inherits="ViewerGrid" %>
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
    <asp:HiddenField ID="hdnQueryType" runat="server" />
    <asp:HiddenField ID="hdnSelectedPathID" runat="server" />
    <div id="diverror" runat="server"></div>
    <telerik:RadTabStrip ID="codeTabs" runat="server"><Tabs><telerik:RadTab Text="1" /><telerik:RadTab Text="2" /></Tabs></telerik:RadTabStrip>
    <cx:CxGrid ID="ResultsGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="PathID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="ResultID" DataField="ResultID" HeaderText="ResultID" />
          <telerik:GridBoundColumn UniqueName="PathID" DataField="PathID" Visible="false" />
          <telerik:GridBoundColumn UniqueName="QueryID" DataField="QueryID" Visible="false" />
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
            <HeaderTemplate><asp:CheckBox ID="chkSelect" runat="server" onclick="var c=this.checked;Array.prototype.forEach.call(document.querySelectorAll('[id^=ResultsGrid_r] input[type=checkbox]'),function(b){b.checked=c;});" /></HeaderTemplate>
            <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="AssignedUser" DataField="AssignedUser" HeaderText="AssignedUser" />
          <telerik:GridBoundColumn UniqueName="QueryName" DataField="QueryName" HeaderText="QueryName" />
          <telerik:GridTemplateColumn UniqueName="DeepLink" HeaderText="Link"><ItemTemplate></ItemTemplate></telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <table>
        <tr>
            <td><asp:Literal ID="ltCommentTitle" runat="server" /></td>
            <td><asp:TextBox ID="txtCmmt" runat="server" /></td>
        </tr>
    </table>
    <div><asp:Literal ID="ltCommentHistory" runat="server" /></div>
    <telerik:RadButton ID="btnSave" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
    <telerik:RadToolBar ID="graphToolBar" runat="server"><Items><telerik:RadToolBarButton Value="0"><ItemTemplate><telerik:RadButton ID="btnFull" runat="server" AutoPostBack="false" /><telerik:RadButton ID="btnKeys" runat="server" AutoPostBack="false" /><telerik:RadButton ID="btnEnds" runat="server" AutoPostBack="false" /></ItemTemplate></telerik:RadToolBarButton><telerik:RadToolBarButton IsSeparator="true" /><telerik:RadToolBarButton Value="ZoomIn" PostBack="false" /><telerik:RadToolBarButton Value="ZoomOut" PostBack="false" /><telerik:RadToolBarButton Value="ZoomActual" PostBack="false" /><telerik:RadToolBarButton Value="5"><ItemTemplate><telerik:RadButton ID="btnHighlightPaths" runat="server" AutoPostBack="false" /></ItemTemplate></telerik:RadToolBarButton><telerik:RadToolBarButton Value="6"><ItemTemplate><telerik:RadButton ID="btnShowNotExploitable" runat="server" AutoPostBack="false" /></ItemTemplate></telerik:RadToolBarButton></Items></telerik:RadToolBar>
    <telerik:RadButton ID="btnOk2" runat="server" />
    <div><asp:Literal ID="ltGraphLimitHeader" runat="server" /></div>
    <div><span id="ltGraphLimitMessage" runat="server"></span></div>
    <telerik:RadButton ID="btnOk1" runat="server" />
    <telerik:RadButton ID="btnCancel1" runat="server" AutoPostBack="false" OnClientClicked="Cancel" />
</form>
</body>
</html>
