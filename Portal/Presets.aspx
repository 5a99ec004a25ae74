<%@ Page Language="C#" AutoEventWireup="true" Inherits="Presets" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblPageTitle" runat="server"></h2>
    <cx:CxGrid ID="PresetGrid" runat="server" AllowPaging="true" AllowSorting="true" OnItemCommand="Grid_ItemCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="Id">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="Name" DataField="Name" HeaderText="Name"><ItemTemplate><a href="#" onclick="return selectPreset(<%# Eval("Id") %>);"><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></ItemTemplate></telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="Owner" DataField="Owner" HeaderText="Owner" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" CausesValidation="false"><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="Delete" /></asp:LinkButton> <img id="imgDuplicate" runat="server" src="Images/ico/imgDuplicate.png" alt="Duplicate" /></ItemTemplate>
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
<asp:Content ID="cntScript" ContentPlaceHolderID="script" runat="server">
<script type="text/javascript">
    // A preset's name selects it: its name and query tree are shown after a post back.
    function selectPreset(id) { document.getElementById('<%= hdnSelectedPresetID.ClientID %>').value = id; document.getElementById('<%= btnRefreshTree.ClientID %>').click(); return false; }
</script>
</asp:Content>
