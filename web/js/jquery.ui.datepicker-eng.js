// The date picker's English texts: the helpdesk master loads this file, and its pages set the date picker from jquery.ui.datepicker-variable.js.aspx and read no member of it.
