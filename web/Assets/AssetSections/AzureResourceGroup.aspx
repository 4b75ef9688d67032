<%@ Page Language="C#" Inherits="AssetSections.AzureResourceGroupPage" %>
