<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserQueue" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h3 id="lblScreenTitle" runat="server"></h3>
    <cx:CxGrid ID="QueueGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="RunID">
        <Columns>
          <telerik:GridBoundColumn UniqueName="ScanName" DataField="ScanName" HeaderText="ScanName" />
          <telerik:GridDateTimeColumn UniqueName="ScanDate" DataField="ScanDate" HeaderText="ScanDate" />
          <telerik:GridBoundColumn UniqueName="ScanStatusAsString" DataField="ScanStatusAsString" HeaderText="ScanStatusAsString" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><asp:LinkButton ID="lbCancel" runat="server" CommandName="CancelScan" /> <asp:LinkButton ID="lbPostpone" runat="server" CommandName="Postpone" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:Label ID="lblError" runat="server" CssClass="error" />
</asp:Content>
