<%@ Page Language="C#" AutoEventWireup="true" Inherits="Projects" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h3 id="lblScreenTitle" runat="server"></h3>
    <cx:CxGrid ID="ProjectsGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="ProjectID">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="ProjectName" DataField="ProjectName" HeaderText="ProjectName">
            <ItemTemplate><a href="Scans.aspx?projectid=<%# Eval("ProjectID") %>"><%# System.Web.HttpUtility.HtmlEncode(Eval("ProjectName")) %></a></ItemTemplate>
          </telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="Owner" DataField="Owner" HeaderText="Owner" />
          <telerik:GridBoundColumn UniqueName="Group" DataField="Group" HeaderText="Group" />
          <telerik:GridBoundColumn UniqueName="Company" DataField="Company" HeaderText="Company" />
          <telerik:GridBoundColumn UniqueName="ServiceProvider" DataField="ServiceProvider" HeaderText="ServiceProvider" />
          <telerik:GridBoundColumn UniqueName="Preset" DataField="Preset" HeaderText="Preset" />
          <telerik:GridBoundColumn UniqueName="TotalScans" DataField="TotalScans" HeaderText="TotalScans" />
          <telerik:GridDateTimeColumn UniqueName="LastScanned" DataField="LastScanned" HeaderText="LastScanned" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><asp:LinkButton ID="lbRun" runat="server" CommandName="RunNow" /> <asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:Label ID="lblError" runat="server" CssClass="error" />
</asp:Content>
