// Namespaces that the G05 pages import (using directives) but whose types no file of the first commit names.
namespace LS.BLL { }
namespace LS.BLL.Helpdesk { }
namespace LS.InterSNMP { }
namespace LS.Models.Scan { }
