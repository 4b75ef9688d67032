// Namespaces that the helpdesk pages (G03) import (using directives) but whose types no file of the first commit names.
namespace LS.Cache { }
namespace LS.Content { }
namespace LS.Extensions.Generic { }
namespace LS.Models.Helpdesk.KB { }
namespace LS.Data { }
namespace LS.Web.UserControls { }
namespace LS.Permissions { }
namespace LS.CommonFunctions { }
namespace Resources { }
