<%@ Page Language="C#" AutoEventWireup="true" Inherits="LicenseDetails" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <span id="lblPageTitle" runat="server"></span>
    <asp:Literal ID="ltGeneral" runat="server" />
    <span id="lblExpiration" runat="server"></span>
    <asp:Literal ID="txtExpirtaion" runat="server" />
    <span id="lblConcurrentScans" runat="server"></span>
    <asp:Literal ID="txtConcurrentScans" runat="server" />
    <span id="lblLOC" runat="server"></span>
    <asp:Literal ID="txtLOC" runat="server" />
    <span id="lblHID" runat="server"></span>
    <asp:Literal ID="txtHID" runat="server" />
    <asp:Literal ID="ltLang" runat="server" />
    <asp:Table ID="tblLang" runat="server" />
    <asp:Literal ID="ltRoles" runat="server" />
    <span id="lblCurrent" runat="server"></span>
    <span id="lblAvail" runat="server"></span>
    <span id="lblServerManagersWithAudit" runat="server"></span>
    <asp:Literal ID="txtServerManagersWithAuditCurr" runat="server" />
    <asp:Literal ID="txtServerManagersWithAuditMax" runat="server" />
    <span id="lblServerManagers" runat="server"></span>
    <asp:Literal ID="txtServerManagersCurr" runat="server" />
    <asp:Literal ID="txtServerManagersMax" runat="server" />
    <span id="lblSPManagers" runat="server"></span>
    <asp:Literal ID="txtSPManagersCurr" runat="server" />
    <asp:Literal ID="txtSPManagersMax" runat="server" />
    <span id="lblCompManagersWithAud" runat="server"></span>
    <asp:Literal ID="txtCompManagersWithAudCurr" runat="server" />
    <asp:Literal ID="txtCompManagersWithAudMax" runat="server" />
    <span id="lblCompManagers" runat="server"></span>
    <asp:Literal ID="txtCompManagersCurr" runat="server" />
    <asp:Literal ID="txtCompManagersMax" runat="server" />
    <span id="lblScanners" runat="server"></span>
    <asp:Literal ID="txtScannersCurr" runat="server" />
    <asp:Literal ID="txtScannersMax" runat="server" />
    <span id="lblReviewers" runat="server"></span>
    <asp:Literal ID="txtReviewersCurr" runat="server" />
    <asp:Literal ID="txtReviewersMax" runat="server" />
    <telerik:RadChart ID="RoleChart" runat="server" />
    <asp:Literal ID="ltCompanyAndSP" runat="server" />
    <span id="lblCurrent1" runat="server"></span>
    <span id="lblAvail1" runat="server"></span>
    <span id="lblSPs" runat="server"></span>
    <asp:Literal ID="txtSPsCurr" runat="server" />
    <asp:Literal ID="txtSPsMax" runat="server" />
    <span id="lblCompanies" runat="server"></span>
    <asp:Literal ID="txtCompaniesCurr" runat="server" />
    <asp:Literal ID="txtCompaniesMax" runat="server" />
    <telerik:RadChart ID="serverChart" runat="server" />
</asp:Content>
