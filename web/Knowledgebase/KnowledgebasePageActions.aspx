<%@ Page Language="C#" Inherits="Knowledgebase_KnowledgebasePageActions" ValidateRequest="false" %>
