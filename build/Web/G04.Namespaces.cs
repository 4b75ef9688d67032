// Namespaces that the G04 pages import (using directives) but whose types no file of the first commit names.
namespace LS.Models.Helpdesk.Notifications { }
namespace LS.FeatureToggleChecker { }
namespace LS.Collectors { }
namespace Microsoft.Web.Mvc { }
namespace LS.UI { }
