<%@ Page Language="C#" AutoEventWireup="true" Inherits="PostScanAction" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblScreenTitle" runat="server"></h2>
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
    <asp:HiddenField ID="hdnSelUserID" runat="server" />
    <asp:HiddenField ID="hdnCommand" runat="server" />
    <asp:HiddenField ID="hdnType" runat="server" />
    <asp:Button ID="btnUserDetail" runat="server" style="display:none" CausesValidation="false" OnClick="btnUserDetail_Click" />
    <div id="pnlNoRecord" runat="server"><span id="lblNoRecord" runat="server"></span></div>
    <asp:Panel ID="pnlDetails" runat="server">
        <table>
            <tr>
                <td><span id="lblFName" runat="server"></span></td>
                <td><asp:TextBox ID="txtName" runat="server" />
                    <asp:RequiredFieldValidator ID="rqfFName" runat="server" ControlToValidate="txtName" Display="Dynamic" />
                    <asp:CustomValidator ID="cvName" runat="server" ControlToValidate="txtName" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><span id="lblCommand" runat="server"></span></td>
                <td><asp:TextBox ID="txtCommand" runat="server" />
                    <telerik:RadComboBox ID="CommandList" runat="server" />
                    <asp:RequiredFieldValidator ID="rqfCommand" runat="server" ControlToValidate="txtCommand" Display="Dynamic" />
                    <asp:CustomValidator ID="cvCommand" runat="server" ControlToValidate="txtCommand" Display="Dynamic" OnServerValidate="ServerValidation" /></td>
            </tr>
            <tr>
                <td><span id="lbArgument" runat="server"></span></td>
                <td><asp:TextBox ID="txtArgument" runat="server" />
                    <telerik:RadComboBox ID="ArgsDropDownList" runat="server" /></td>
            </tr>
        </table>
        <telerik:RadButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
        <telerik:RadButton ID="btnCancel" runat="server" />
    </asp:Panel>
</asp:Content>
