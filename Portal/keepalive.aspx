<%@ Page Language="C#" AutoEventWireup="true" Inherits="KeepAlive" %>
