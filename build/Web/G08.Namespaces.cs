// Namespaces that the asset detail pages (G08) import (using directives) but whose types no file of the first commit names.
namespace LS.Helpers { }
namespace LS.Models.List { }
namespace RalvorixSecurity.Authentications { }
namespace LS.IDAL.Windows { }
namespace LS.Controllers.ActiveDirectory { }
namespace LS.DAL.ActiveDirectory { }
namespace LS.Languages { }
namespace LS.Memory { }
namespace LS.ViewModel { }
namespace LS.Attributes { }
namespace LS.Wizards { }
namespace LS.Database { }
