<%@ Page Language="C#" AutoEventWireup="true" Inherits="PostScanAction" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblScreenTitle" runat="server"></h2>
    <cx:CxGrid ID="ActionGrid" runat="server" AllowPaging="true" AllowSorting="true" OnItemCommand="Grid_ItemCommand">
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="Command,Name,Type">
        <Columns>
          <telerik:GridTemplateColumn UniqueName="Name" DataField="Name" HeaderText="Name"><ItemTemplate><a href="#" onclick="return selectAction(this);" data-command="<%# HttpUtility.HtmlAttributeEncode((string)Eval("Command")) %>" data-type="<%# Eval("Type") %>"><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></ItemTemplate></telerik:GridTemplateColumn>
          <telerik:GridBoundColumn UniqueName="Command" DataField="Command" HeaderText="Command" />
          <telerik:GridBoundColumn UniqueName="TypeName" DataField="TypeName" HeaderText="TypeName" />
          <telerik:GridTemplateColumn UniqueName="ACTION" HeaderText="<%$ Resources:CxPortalResources, ACTION %>">
            <ItemTemplate><asp:LinkButton ID="lbDelete" runat="server" CommandName="Delete" CausesValidation="false"><img id="imgDelete" runat="server" src="Images/ico/imgDelete.png" alt="Delete" /></asp:LinkButton></ItemTemplate>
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
<asp:Content ID="cntScript" ContentPlaceHolderID="script" runat="server">
<script type="text/javascript">
    // An action's name selects it: its details are shown after a post back.
    function selectAction(a) {
        document.getElementById('<%= hdnSelUserID.ClientID %>').value = a.textContent;
        document.getElementById('<%= hdnCommand.ClientID %>').value = a.getAttribute('data-command');
        document.getElementById('<%= hdnType.ClientID %>').value = a.getAttribute('data-type');
        document.getElementById('<%= btnUserDetail.ClientID %>').click(); return false;
    }
    // The details are shown read-only; the Edit button first makes them editable, then saves.
    window.addEventListener('load', function () {
        var b = document.getElementById('<%= btnUpdate.ClientID %>'), ids = ['<%= txtName.ClientID %>', '<%= txtCommand.ClientID %>', '<%= txtArgument.ClientID %>', '<%= CommandList.ClientID %>', '<%= ArgsDropDownList.ClientID %>'];
        if (!b) return;
        var save = b.onclick;
        b.onclick = function (e) {
            var n = document.getElementById(ids[0]);
            if (!n || !n.disabled) return save ? save.call(this, e) : true;
            for (var i = 0; i < ids.length; i++) { var f = document.getElementById(ids[i]); if (f) { f.disabled = false; var s = f.querySelectorAll('input,select'); for (var j = 0; j < s.length; j++) s[j].disabled = false; } }
            return false;
        };
    });
</script>
</asp:Content>
