<%@ Page Language="C#" AutoEventWireup="true" Inherits="Scans" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblScreenTitle" runat="server"></h2>
    <cx:CxGrid ID="ScansGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="ScanID">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="ScanDate" DataField="ScanDate" HeaderText="ScanDate">
            <ItemTemplate><a href="#" onclick="return selectScan('<%# Eval("ScanID") %>');"><%# Eval("ScanDate") %></a></ItemTemplate>
            <FilterTemplate><telerik:RadComboBox ID="cmbScanType" runat="server" /></FilterTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="ScanFinishDate" DataField="ScanFinishDate" HeaderText="ScanFinishDate" />
          <telerik:GridBoundColumn UniqueName="ProjectName" DataField="ProjectName" HeaderText="ProjectName" />
          <telerik:GridBoundColumn UniqueName="ProjectOwner" DataField="ProjectOwner" HeaderText="ProjectOwner" />
          <telerik:GridBoundColumn UniqueName="RiskLevelScore" DataField="RiskLevelScore" HeaderText="RiskLevelScore" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><span id="spnScanRisk" runat="server"></span> <span id="divScanRisk" runat="server"></span> <img id="imgPdf" runat="server" src="Images/ico/imgPdf.png" alt="" /> <img id="imgViewer" runat="server" src="Images/ico/imgViewer.png" alt="" /> <img id="imgSummery" runat="server" src="Images/ico/imgSummery.png" alt="" /> <img id="imgExcel" runat="server" src="Images/ico/imgExcel.png" alt="" /> <img id="imgRtf" runat="server" src="Images/ico/imgRtf.png" alt="" /> <img id="imgScannedFileExcel" runat="server" src="Images/ico/imgScannedFileExcel.png" alt="" /> <img id="imgXml" runat="server" src="Images/ico/imgXml.png" alt="" /> <asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" OnClientClick="return ConfirmWindow('Delete this scan?', event);"><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /></asp:LinkButton></ItemTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="IsIncremental" DataField="IsIncremental" HeaderText="Incremental" />
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:HiddenField ID="hdnSelectedScan" runat="server" />
    <asp:Button ID="btnScanDetail" runat="server" style="display:none" OnClick="btnScanDetail_Click" />
    <div id="pnlNoRecord" runat="server"><span id="lblNoRecord" runat="server"></span></div>
    <asp:Panel ID="pnlDetails" runat="server">
        <telerik:RadTabStrip ID="ScanTabStrip" runat="server"><Tabs><telerik:RadTab Text="1" /><telerik:RadTab Text="2" /></Tabs></telerik:RadTabStrip>
        <span id="lblScanRisk" runat="server"></span> <telerik:RadChart ID="ScanRiskChart" runat="server" />
        <span id="lblScanVulner" runat="server"></span> <telerik:RadChart ID="ScanVulnerabilitiesChart" runat="server" />
        <asp:TextBox ID="txtCmmts" runat="server" TextMode="MultiLine" />
        <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" OnClientClicking="editComment" /> <telerik:RadButton ID="btnCancel" runat="server" />
    </asp:Panel>
    <script type="text/javascript">
        // A scan picked in the list: its details (risk, top vulnerabilities, comment) are shown after a post back.
        function selectScan(id) { document.querySelector('[id$=hdnSelectedScan]').value = id; document.querySelector('[id$=btnScanDetail]').click(); return false; }
        // Edit opens the comment for typing; the next click saves it.
        function editComment(sender, args) { var t = document.querySelector('[id$=txtCmmts]'); if (t.disabled) { t.disabled = false; t.focus(); args.set_cancel(true); } }
    </script>
</asp:Content>
