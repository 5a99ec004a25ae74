<%@ Page Language="C#" AutoEventWireup="true" Inherits="PostScanAction" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <cx:CxGrid ID="ActionGrid" runat="server" AllowPaging="true" AllowSorting="true" OnItemCommand="Grid_ItemCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="Command,Name,Type">
        <Columns>
          <telerik:GridBoundColumn UniqueName="Name" DataField="Name" HeaderText="Name" />
          <telerik:GridBoundColumn UniqueName="Command" DataField="Command" HeaderText="Command" />
          <telerik:GridBoundColumn UniqueName="TypeName" DataField="TypeName" HeaderText="TypeName" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="ACTION">
            <ItemTemplate><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="" /> <asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" /></ItemTemplate>
          </telerik:GridTemplateColumn>
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <telerik:RadComboBox ID="ArgsDropDownList" runat="server" />
    <telerik:RadButton ID="btnCancel" runat="server" />
    <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
    <telerik:RadComboBox ID="CommandList" runat="server" />
    <asp:CustomValidator ID="cvCommand" runat="server" ControlToValidate="txtCommand" Display="Dynamic" OnServerValidate="ServerValidation" />
    <asp:CustomValidator ID="cvName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
    <asp:HiddenField ID="hdnCommand" runat="server" />
    <asp:HiddenField ID="hdnSelUserID" runat="server" />
    <asp:HiddenField ID="hdnType" runat="server" />
    <span id="lbArgument" runat="server"></span>
    <span id="lblCommand" runat="server"></span>
    <span id="lblFName" runat="server"></span>
    <span id="lblNoRecord" runat="server"></span>
    <span id="lblScreenTitle" runat="server"></span>
    <asp:Panel ID="pnlDetails" runat="server" />
    <div id="pnlNoRecord" runat="server"></div>
    <asp:RequiredFieldValidator ID="rqfCommand" runat="server" ControlToValidate="txtCommand" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
    <asp:TextBox ID="txtArgument" runat="server" />
    <asp:TextBox ID="txtCommand" runat="server" />
    <asp:TextBox ID="txtName" runat="server" />
    <asp:Button ID="btnUserDetail" runat="server" style="display:none" OnClick="btnUserDetail_Click" />
</asp:Content>
