<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KBArticle.aspx.cs" Inherits="Knowledgebase_KBArticle" EnableViewState="false" %>
<div id="kbmess">
    <%= System.Linq.Enumerable.First(kbData.Values).GetMessageTranslation(null) %>
</div>
