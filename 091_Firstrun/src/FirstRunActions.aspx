<%@ page language="C#" autoeventwireup="true" codefile="FirstRunActions.aspx.cs" inherits="FirstRun_FirstRunActions" enableEventValidation="false" enableViewState="false" %>
