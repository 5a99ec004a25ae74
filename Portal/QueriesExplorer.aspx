<%@ Page Language="C#" AutoEventWireup="true" Inherits="QueriesExplorer" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadAjaxLoadingPanel ID="pnlLoading" runat="server" />
    <telerik:RadAjaxManager ID="ajaxMngr" runat="server" />
    <h2 id="lblPageTitle" runat="server"></h2>
    <telerik:RadSplitter ID="mainSplitter" runat="server" Width="100%" Height="700px">
      <telerik:RadPane ID="treePane" runat="server"><telerik:RadTreeView ID="queriesTree" runat="server" CheckBoxes="true" /></telerik:RadPane>
      <telerik:RadSplitBar ID="Radsplitbar6" runat="server" />
      <telerik:RadPane ID="topPane" runat="server">
        <telerik:RadSplitter ID="topSplit" runat="server" Orientation="Horizontal">
          <telerik:RadPane ID="cwePane" runat="server" />
          <telerik:RadSplitBar ID="downSplit" runat="server" />
          <telerik:RadPane ID="codePane" runat="server"><asp:TextBox ID="txtSource" runat="server" TextMode="MultiLine" ReadOnly="true" Width="100%" Height="300px" /></telerik:RadPane>
        </telerik:RadSplitter>
      </telerik:RadPane>
    </telerik:RadSplitter>
    <telerik:RadButton ID="btnExport" runat="server" />
    <telerik:RadButton ID="btnImport" runat="server" />
</asp:Content>
