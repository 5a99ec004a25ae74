<%@ Page Language="C#" AutoEventWireup="true" Inherits="ApplicationDetails" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <h3><asp:Literal ID="ltGeneral" runat="server" /></h3>
    <cx:CxGrid ID="AppGrid" runat="server" AllowPaging="true" AllowSorting="true">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="Name">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Hotfix" DataField="Hotfix" HeaderText="Hotfix" />
          <telerik:GridBoundColumn UniqueName="InstllationPath" DataField="InstllationPath" HeaderText="InstllationPath" />
          <telerik:GridBoundColumn UniqueName="IsInstalled" DataField="IsInstalled" HeaderText="IsInstalled" />
          <telerik:GridBoundColumn UniqueName="Name" DataField="Name" HeaderText="Name" />
          <telerik:GridBoundColumn UniqueName="Version" DataField="Version" HeaderText="Version" />
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <h3><asp:Literal ID="ltEngines" runat="server" /></h3>
    <cx:CxGrid ID="EniginesGrid" runat="server" AllowPaging="true" AllowSorting="true" OnItemCommand="Grid_ItemCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="Id,Name,Uri">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Name" DataField="Name" HeaderText="Name" />
          <telerik:GridBoundColumn UniqueName="Uri" DataField="Uri" HeaderText="Uri" />
          <telerik:GridBoundColumn UniqueName="MaxScans" DataField="MaxScans" HeaderText="MaxScans" />
          <telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action">
            <ItemTemplate><asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" CausesValidation="false"><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="Delete" /></asp:LinkButton> <asp:LinkButton ID="lbEdit" runat="server" CausesValidation="false"><img id="imgEdit" runat="server" src="Images/ico/imgEdit.png" alt="Edit" /></asp:LinkButton></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:HiddenField ID="hdnId" runat="server" />
    <asp:CustomValidator ID="casUri" runat="server" Display="Dynamic" OnServerValidate="IsValidUri" />
</asp:Content>
