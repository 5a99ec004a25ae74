<%-- Stand-in for the product's SOAP server: the web service the portal's proxy (PriroRia) calls; code in src/. --%>
<%@ WebService Language="C#" Class="Backend.CxWebService, Backend" %>
