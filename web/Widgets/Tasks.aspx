<%@ Page Language="C#" Inherits="Widgets_Tasks" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<div class="dragbox-content"></div>
