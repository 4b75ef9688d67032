<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/asset.master" Inherits="AssetSections.Assets_AssetSections_AwsEc2Instance" EnableViewState="false" %>
