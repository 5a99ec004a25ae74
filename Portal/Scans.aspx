<%@ Page Language="C#" AutoEventWireup="true" Inherits="Scans" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadButton ID="btnCancel" runat="server" />
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <asp:HiddenField ID="hdnSelectedScan" runat="server" />
    <span id="lblNoRecord" runat="server"></span>
    <span id="lblScanRisk" runat="server"></span>
    <span id="lblScanVulner" runat="server"></span>
    <span id="lblScreenTitle" runat="server"></span>
    <asp:Panel ID="pnlDetails" runat="server" />
    <div id="pnlNoRecord" runat="server"></div>
    <telerik:RadChart ID="ScanRiskChart" runat="server" />
    <cx:CxGrid ID="ScansGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="ScanID">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="ScanDate" DataField="ScanDate" HeaderText="ScanDate">
            <ItemTemplate><%# Eval("ScanDate") %></ItemTemplate>
            <FilterTemplate><telerik:RadComboBox ID="cmbScanType" runat="server" /></FilterTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="ScanFinishDate" DataField="ScanFinishDate" HeaderText="ScanFinishDate" />
          <telerik:GridBoundColumn UniqueName="ProjectName" DataField="ProjectName" HeaderText="ProjectName" />
          <telerik:GridBoundColumn UniqueName="ProjectOwner" DataField="ProjectOwner" HeaderText="ProjectOwner" />
          <telerik:GridBoundColumn UniqueName="RiskLevelScore" DataField="RiskLevelScore" HeaderText="RiskLevelScore" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><span id="spnScanRisk" runat="server"></span> <span id="divScanRisk" runat="server"></span> <img id="imgPdf" runat="server" src="Images/ico/imgPdf.png" alt="" /> <img id="imgViewer" runat="server" src="Images/ico/imgViewer.png" alt="" /> <img id="imgSummery" runat="server" src="Images/ico/imgSummery.png" alt="" /> <img id="imgExcel" runat="server" src="Images/ico/imgExcel.png" alt="" /> <img id="imgRtf" runat="server" src="Images/ico/imgRtf.png" alt="" /> <img id="imgScannedFileExcel" runat="server" src="Images/ico/imgScannedFileExcel.png" alt="" /> <img id="imgXml" runat="server" src="Images/ico/imgXml.png" alt="" /> <img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /></ItemTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="IsIncremental" DataField="IsIncremental" HeaderText="IsIncremental" />
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <telerik:RadTabStrip ID="ScanTabStrip" runat="server"><Tabs><telerik:RadTab Text="1" /><telerik:RadTab Text="2" /></Tabs></telerik:RadTabStrip>
    <telerik:RadChart ID="ScanVulnerabilitiesChart" runat="server" />
    <asp:TextBox ID="txtCmmts" runat="server" />
    <asp:Button ID="btnScanDetail" runat="server" style="display:none" OnClick="btnScanDetail_Click" />
</asp:Content>
