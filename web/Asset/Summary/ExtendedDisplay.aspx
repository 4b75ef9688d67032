<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExtendedDisplay.aspx.cs" Inherits="Asset_Summary_ExtendedDisplay" EnableViewState="false" %>
<%@ Import Namespace="LS.WS" %>
<%@ Import Namespace="LS.Models.Assets" %>
<%@ Import Namespace="Ralvorix.FeatureToggles" %>
<% if (FeatureTogglesProvider.IsProductivityDisplaysEnabled && ExtendedDisplay != null)
   { %>
    <table id="extendedDisplayTemp">
		<tbody>
			<% if (ExtendedDisplay.HasScreenData)
			   { %><%= AssetPageActions.MakeSummaryHeaderRow("Screen", false, 2, "", "", "", "") %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Size in inch", Data = ExtendedDisplay.SizeInInch.ToString(), Icon = "ruler-triangle.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Max. resolution", Data = ExtendedDisplay.MaxResolution, Icon = "image-resize.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Aspect ratio", Data = ExtendedDisplay.AspectRatio, Icon = "image-resize.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Response time(ms)", Data = ExtendedDisplay.ResponseTimeInMs.ToString(), Icon = "clock.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "HD type", Data = ExtendedDisplay.HDType, Icon = "Desktopmonitor.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Display tech", Data = ExtendedDisplay.DisplayTech, Icon = "services.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Refresh rate(Hz)", Data = ExtendedDisplay.RefreshRate.ToString(), Icon = "Performanceinfo.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Panel", Data = ExtendedDisplay.Panel, Icon = "system.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Height(cm)", Data = ExtendedDisplay.HeightInCm.ToString(), Icon = "ruler.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Width(cm)", Data = ExtendedDisplay.WidthInCm.ToString(), Icon = "ruler.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Diagonal(cm)", Data = ExtendedDisplay.DiagonalInCm.ToString(), Icon = "ruler-triangle.png" }) %>
            <% }
               if (ExtendedDisplay.HasFeaturesData)
               { %><%= AssetPageActions.MakeSummaryHeaderRow("Features", false, 2, "", "", "", "") %>
	            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Has speakers", Data = ExtendedDisplay.HasSpeakers.ToString(), Icon = "sound.png" }) %>
	            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Has camera", Data = ExtendedDisplay.HasCamera.ToString(), Icon = "camera.png" }) %>
	            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Has usb hub", Data = ExtendedDisplay.HasUsbHub.ToString(), Icon = "usb.png" }) %>
            <% } %>
        </tbody>
    </table>

	<table width="100%" border="0" cellpadding="3" cellspacing="2">
        <% if (ExtendedDisplay.HasConnectivityData)
           { %><%= AssetPageActions.MakeSummaryHeaderRow("Connectivity", false, 2, "", "", "", "") %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Usb upstream", Data = ExtendedDisplay.UsbUpstream }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Nr of usb upstream", Data = ExtendedDisplay.NrOfUsbUpstream.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Usb type A downstream", Data = ExtendedDisplay.UsbTypeADownstream.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Nr of VGA", Data = ExtendedDisplay.NrOfVga.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Nr of DVI", Data = ExtendedDisplay.NrOfDvi.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Nr of HDMI", Data = ExtendedDisplay.NrOfHdmi.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "HDMI version", Data = ExtendedDisplay.HdmiVersion }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Number of display ports", Data = ExtendedDisplay.NumberOfDisplayPorts.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Display port version", Data = ExtendedDisplay.DisplayPortVersion }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "SDR per 1000u", Data = ExtendedDisplay.SdrPer1000u.ToString() }) %>
        <% }
           if (ExtendedDisplay.HasPowerData())
           { %><%= AssetPageActions.MakeSummaryHeaderRow("Power", false, 2, "", "", "", "") %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Energy class", Data = ExtendedDisplay.EnergyClass }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Average watt usage", Data = ExtendedDisplay.AverageWattUsage.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Stand by watt usage", Data = ExtendedDisplay.StandByWattUsage.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Max watt usage", Data = ExtendedDisplay.MaxWattUsage.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Watt usage when off", Data = ExtendedDisplay.WattUsageWhenOff.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Watt power save", Data = ExtendedDisplay.WattPowerSave.ToString() }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "AC voltage", Data = ExtendedDisplay.AcVoltage }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "AC freq(Hz)", Data = ExtendedDisplay.AcFreqInHz }) %>
		    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Current(A)", Data = ExtendedDisplay.CurrentInA.ToString() }) %>	
        <% } %>
    </table>
<% } %>
