<%@ Control Language="C#" AutoEventWireup="true" Inherits="CreateProjectWizardHeader" %>
    <div id="GeneralDiv" runat="server"></div>
    <div id="LocationDiv" runat="server"></div>
    <div id="SchedulingDiv" runat="server"></div>
    <div id="AdvancedActionsDiv" runat="server"></div>
