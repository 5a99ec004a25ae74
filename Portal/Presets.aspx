<%@ Page Language="C#" AutoEventWireup="true" Inherits="Presets" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <cx:CxGrid ID="PresetGrid" runat="server" AllowPaging="true" AllowSorting="true" OnItemCommand="Grid_ItemCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="Id">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Name" DataField="Name" HeaderText="Name" />
          <telerik:GridBoundColumn UniqueName="Owner" DataField="Owner" HeaderText="Owner" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /> <img id="imgDuplicate" runat="server" src="Images/ico/imgDuplicate.png" alt="" /> <asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <asp:HiddenField ID="hdnSelectedPresetID" runat="server" />
    <asp:HiddenField ID="hdnIsNew" runat="server" />
    <asp:Button ID="btnRefreshTree" runat="server" style="display:none" CausesValidation="false" />
    <div id="querieWrapper" runat="server">
        <asp:TextBox ID="txtName" runat="server" />
        <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
        <asp:CustomValidator ID="casName" runat="server" ControlToValidate="txtName" Display="Dynamic" OnServerValidate="IsValidPresetName" />
        <telerik:RadPane ID="treePane" runat="server"><telerik:RadTreeView ID="queriesTree" runat="server" CheckBoxes="true" /></telerik:RadPane>
        <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
        <telerik:RadButton ID="btnCancel" runat="server" style="display:none" />
        <telerik:RadButton ID="btnSync" runat="server" style="display:none" />
    </div>
</asp:Content>
