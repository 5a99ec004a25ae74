<%@ Page Language="C#" AutoEventWireup="true" Inherits="ConfirmUsers" MasterPageFile="~/MainMaster.master" %>
<asp:Content ID="cntMain" ContentPlaceHolderID="cpmain" runat="server">
    <h2 id="lblScreenTitle" runat="server"></h2>
    <cx:CxGrid ID="PendingUsersGrid" runat="server" AllowPaging="true" AllowSorting="true" AllowMultiRowSelection="true">
      <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
      <MasterTableView AutoGenerateColumns="false" DataKeyNames="ID,ExpirationDate">
        <Columns>
          <telerik:GridBoundColumn UniqueName="UserName" DataField="UserName" HeaderText="UserName" />
          <telerik:GridBoundColumn UniqueName="FullName" DataField="FullName" HeaderText="FullName" />
          <telerik:GridBoundColumn UniqueName="CompanyName" DataField="CompanyName" HeaderText="CompanyName" />
          <telerik:GridBoundColumn UniqueName="JobTitle" DataField="JobTitle" HeaderText="JobTitle" />
          <telerik:GridBoundColumn UniqueName="Phone" DataField="Phone" HeaderText="Phone" />
          <telerik:GridBoundColumn UniqueName="Country" DataField="Country" HeaderText="Country" />
          <telerik:GridDateTimeColumn UniqueName="CreatedDate" DataField="CreatedDate" HeaderText="CreatedDate" DataFormatString="{0:d}" />
          <telerik:GridDateTimeColumn UniqueName="ExpirationDate" DataField="ExpirationDate" HeaderText="ExpirationDate" DataFormatString="{0:d}" />
        </Columns>
      </MasterTableView>
    </cx:CxGrid>
    <table>
        <tr><td><span id="lblRole" runat="server"></span></td>
            <td><telerik:RadComboBox ID="ddlRole" runat="server"><Items><telerik:RadComboBoxItem Value="0" Text="0" /><telerik:RadComboBoxItem Value="1" Text="1" /></Items></telerik:RadComboBox></td></tr>
    </table>
    <telerik:RadButton ID="btnApprove" runat="server" OnClick="btnApprove_Click" />
    <telerik:RadButton ID="btnDelete" runat="server" OnClick="btnDelete_Click" />
    <asp:Label ID="lblError" runat="server" ForeColor="Red" />
</asp:Content>
