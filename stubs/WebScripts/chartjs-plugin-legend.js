// Stand-in for chartjs-plugin-legend, which no registry serves: the charts (the time chart and event summary
// widgets) pass htmlLegendPlugin among their Chart.js plugins, and none sets options for it, so it draws nothing.
var htmlLegendPlugin = { id: 'htmlLegend' };
