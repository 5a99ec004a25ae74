<%@ Page Language="C#" AutoEventWireup="true" Inherits="Presets" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <telerik:RadButton ID="btnCancel" runat="server" />
    <asp:Button ID="btnRefreshTree" runat="server" style="display:none" />
    <telerik:RadButton ID="btnSync" runat="server" />
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <asp:CustomValidator ID="casName" runat="server" ControlToValidate="txtName" Display="Dynamic" OnServerValidate="IsValidPresetName" />
    <asp:HiddenField ID="hdnIsNew" runat="server" />
    <asp:HiddenField ID="hdnSelectedPresetID" runat="server" />
    <span id="lblPageTitle" runat="server"></span>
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
    <telerik:RadTreeView ID="queriesTree" runat="server" CheckBoxes="true" />
    <div id="querieWrapper" runat="server"></div>
    <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
    <telerik:RadPane ID="treePane" runat="server" />
    <asp:TextBox ID="txtName" runat="server" />
</asp:Content>
