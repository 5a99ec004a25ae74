<%@ Page Language="C#" AutoEventWireup="true" Inherits="LicenseDetails" MasterPageFile="~/MainMaster.master" %>
<%@ Register TagPrefix="charting" Namespace="Telerik.Charting" Assembly="Telerik.Web.UI" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <h3><asp:Literal ID="ltGeneral" runat="server" /></h3>
    <table>
        <tr><td><span id="lblExpiration" runat="server"></span></td><td><asp:Literal ID="txtExpirtaion" runat="server" /></td></tr>
        <tr><td><span id="lblConcurrentScans" runat="server"></span></td><td><asp:Literal ID="txtConcurrentScans" runat="server" /></td></tr>
        <tr><td><span id="lblLOC" runat="server"></span></td><td><asp:Literal ID="txtLOC" runat="server" /></td></tr>
        <tr><td><span id="lblHID" runat="server"></span></td><td><asp:Literal ID="txtHID" runat="server" /></td></tr>
    </table>
    <h3><asp:Literal ID="ltLang" runat="server" /></h3>
    <asp:Table ID="tblLang" runat="server" />
    <h3><asp:Literal ID="ltRoles" runat="server" /></h3>
    <table>
        <tr><td></td><td><span id="lblCurrent" runat="server"></span></td><td><span id="lblAvail" runat="server"></span></td></tr>
        <tr><td><span id="lblServerManagersWithAudit" runat="server"></span></td><td><asp:Literal ID="txtServerManagersWithAuditCurr" runat="server" /></td><td><asp:Literal ID="txtServerManagersWithAuditMax" runat="server" /></td></tr>
        <tr><td><span id="lblServerManagers" runat="server"></span></td><td><asp:Literal ID="txtServerManagersCurr" runat="server" /></td><td><asp:Literal ID="txtServerManagersMax" runat="server" /></td></tr>
        <tr><td><span id="lblSPManagers" runat="server"></span></td><td><asp:Literal ID="txtSPManagersCurr" runat="server" /></td><td><asp:Literal ID="txtSPManagersMax" runat="server" /></td></tr>
        <tr><td><span id="lblCompManagersWithAud" runat="server"></span></td><td><asp:Literal ID="txtCompManagersWithAudCurr" runat="server" /></td><td><asp:Literal ID="txtCompManagersWithAudMax" runat="server" /></td></tr>
        <tr><td><span id="lblCompManagers" runat="server"></span></td><td><asp:Literal ID="txtCompManagersCurr" runat="server" /></td><td><asp:Literal ID="txtCompManagersMax" runat="server" /></td></tr>
        <tr><td><span id="lblScanners" runat="server"></span></td><td><asp:Literal ID="txtScannersCurr" runat="server" /></td><td><asp:Literal ID="txtScannersMax" runat="server" /></td></tr>
        <tr><td><span id="lblReviewers" runat="server"></span></td><td><asp:Literal ID="txtReviewersCurr" runat="server" /></td><td><asp:Literal ID="txtReviewersMax" runat="server" /></td></tr>
    </table>
    <telerik:RadChart ID="RoleChart" runat="server">
        <Series>
            <charting:ChartSeries Name="<%$ Resources:CxPortalResources, IN_USE %>" DataYColumn="IN_USE" />
            <charting:ChartSeries Name="<%$ Resources:CxPortalResources, Max %>" DataYColumn="Max" />
            <charting:ChartSeries Name="<%$ Resources:CxPortalResources, Aval %>" DataYColumn="Aval" />
        </Series>
    </telerik:RadChart>
    <h3><asp:Literal ID="ltCompanyAndSP" runat="server" /></h3>
    <table>
        <tr><td></td><td><span id="lblCurrent1" runat="server"></span></td><td><span id="lblAvail1" runat="server"></span></td></tr>
        <tr><td><span id="lblSPs" runat="server"></span></td><td><asp:Literal ID="txtSPsCurr" runat="server" /></td><td><asp:Literal ID="txtSPsMax" runat="server" /></td></tr>
        <tr><td><span id="lblCompanies" runat="server"></span></td><td><asp:Literal ID="txtCompaniesCurr" runat="server" /></td><td><asp:Literal ID="txtCompaniesMax" runat="server" /></td></tr>
    </table>
    <telerik:RadChart ID="serverChart" runat="server">
        <Series>
            <charting:ChartSeries Name="<%$ Resources:CxPortalResources, IN_USE %>" DataYColumn="IN_USE" />
            <charting:ChartSeries Name="<%$ Resources:CxPortalResources, Max %>" DataYColumn="Max" />
            <charting:ChartSeries Name="<%$ Resources:CxPortalResources, Aval %>" DataYColumn="Aval" />
        </Series>
    </telerik:RadChart>
</asp:Content>
