<%@ page language="C#" autoeventwireup="true" codebehind="FirstRunActions.aspx.cs" inherits="FirstRun_FirstRunActions" enableEventValidation="false" enableViewState="false" %>
