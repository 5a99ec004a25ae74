<%@ Page Language="C#" AutoEventWireup="true" Inherits="popImportQueries" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/portal.css" />
    <script type="text/javascript" src="Scripts/portal.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
    <h2><asp:Label ID="lblTitle" runat="server" /></h2>
    <asp:Wizard ID="importWizard" runat="server" DisplaySideBar="false">
      <WizardSteps>
        <asp:WizardStep ID="stepUpload" runat="server" Title="1" StepType="Step"><telerik:RadAsyncUpload ID="rdUpload" runat="server" /><asp:CustomValidator ID="cvUploadFileType" runat="server" Display="Dynamic" /></asp:WizardStep>
        <asp:WizardStep ID="stepPreview" runat="server" Title="2"><asp:Literal ID="ltStep2Msg" runat="server" /></asp:WizardStep>
        <asp:WizardStep ID="stepDone" runat="server" Title="3" StepType="Finish"><asp:Literal ID="ltStep3Msg" runat="server" /></asp:WizardStep>
      </WizardSteps>
      <StepNavigationTemplate><telerik:RadButton ID="btnOk" runat="server" CommandName="MoveNext" /> <telerik:RadButton ID="btnCancel" runat="server" AutoPostBack="false" OnClientClicked="Cancel" /></StepNavigationTemplate>
      <FinishNavigationTemplate><telerik:RadButton ID="btnOk" runat="server" AutoPostBack="false" OnClientClicked="Cancel" /></FinishNavigationTemplate>
    </asp:Wizard>
</form>
</body>
</html>
