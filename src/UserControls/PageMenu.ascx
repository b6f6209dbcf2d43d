<%@ Control Language="C#" AutoEventWireup="true" CodeFile="PageMenu.ascx.cs" Inherits="UserControls_PageMenu" %>
<div id="divMenu" runat="server" class="pageMenu"></div>
