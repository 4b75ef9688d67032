// The product's constants for the pages' scripts: the main master and ReportInsert.aspx load this file.
// The titles that the report pages show in place of a column's name (reportColumnRenames[name]); none is renamed.
var reportColumnRenames = {};
