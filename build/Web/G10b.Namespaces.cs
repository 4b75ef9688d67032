// Namespaces that the G10 licence, report and Office 365 pages import (using directives) but whose types no file of the first commit names.
namespace Log { }
namespace System.Windows.Forms { }
namespace LS.WS.Database { }
