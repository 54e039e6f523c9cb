<%@ Application Language="C#" Inherits="jallaria.Web.Global" %>
