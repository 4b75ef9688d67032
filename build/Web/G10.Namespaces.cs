// Namespaces that the G10 pages import (using directives) but whose types no file of the first commit names.
namespace MySql.Data.MySqlClient { }
namespace ADNS { }
namespace LS.Controllers.Responses { }
namespace LS.Filters { }
namespace LS.Models.Filters { }
namespace LS.Models.Reports { }
namespace System.Web.Adaptive { }
