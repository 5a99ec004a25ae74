<%@ Page Language="C#" AutoEventWireup="true" Inherits="PivotTable" MasterPageFile="~/MainMaster.master" %>
<%@ Register TagPrefix="dx" Namespace="DevExpress.Web.ASPxMenu" Assembly="DevExpress.Web" %>
<%@ Register TagPrefix="dx" Namespace="DevExpress.XtraCharts.Web" Assembly="DevExpress.Web" %>
<%@ Register TagPrefix="dx" Namespace="DevExpress.Web.ASPxPivotGrid" Assembly="DevExpress.Web" %>
<%@ Register TagPrefix="dx" Namespace="DevExpress.Web.ASPxPivotGrid.Export" Assembly="DevExpress.Web" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <dx:ASPxMenu ID="mnuLayoutToolbar" runat="server"><Items><dx:MenuItem Name="miLayouts"><Template><telerik:RadComboBox ID="cmbLayouts" runat="server" DataTextField="Name" DataValueField="Id" /></Template></dx:MenuItem><dx:MenuItem Name="miCharts"><Template><telerik:RadComboBox ID="cmbChartType" runat="server" /></Template></dx:MenuItem><dx:MenuItem Name="miPivotView"></dx:MenuItem><dx:MenuItem Name="miFullMode"></dx:MenuItem><dx:MenuItem Name="miCompactMode"></dx:MenuItem><dx:MenuItem Name="miNew"></dx:MenuItem><dx:MenuItem Name="miRefresh"></dx:MenuItem><dx:MenuItem Name="miExcel"></dx:MenuItem><dx:MenuItem Name="miPdf"></dx:MenuItem></Items></dx:ASPxMenu>
    <asp:HiddenField ID="hdnAction" runat="server" />
    <asp:Button ID="btnAction" runat="server" style="display:none" CausesValidation="false" />
    <table>
        <tr>
            <td id="pivotGridCol" runat="server"><dx:ASPxPivotGrid ID="pivotGrid" runat="server" DataSourceID="pivotSource" /></td>
            <td id="pivotCustomCol" runat="server"><table><tr><td id="tdPivotCustomization" runat="server"><dx:ASPxPivotCustomizationControl ID="pivotCustomization" runat="server" ASPxPivotGridID="pivotGrid" /></td></tr></table></td>
        </tr>
    </table>
    <asp:ObjectDataSource ID="pivotSource" runat="server" TypeName="CxPivotHelper" SelectMethod="GetData"><SelectParameters><asp:SessionParameter Name="ViewName" SessionField="ViewName" Type="String" /></SelectParameters></asp:ObjectDataSource>
    <dx:ASPxPivotGridExporter ID="pivotGridExporter" runat="server" ASPxPivotGridID="pivotGrid" />
    <dx:WebChartControl ID="pivotChart" runat="server" />
    <h3 id="lblLayoutTitle" runat="server"></h3>
    <table>
        <tr>
            <td><span id="lblLayoutName" runat="server"></span></td>
            <td><asp:TextBox ID="txtLayoutName" runat="server" />
                <asp:RequiredFieldValidator ID="rqfLayoutName" runat="server" ControlToValidate="txtLayoutName" Display="Dynamic" /></td>
        </tr>
    </table>
    <telerik:RadButton ID="btnSaveNewLayout" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" />
</asp:Content>
