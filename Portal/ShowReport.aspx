<%@ Page Language="C#" AutoEventWireup="true" Inherits="ShowReport" %>
