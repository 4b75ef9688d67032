// Namespaces that the site shell's pages (G01) import but whose types no file of the first commit names.
namespace LS.Gui { }
namespace LS.Gui.Menu { }
namespace LS.Gui.Pagination { }
namespace LS.Collections { }
namespace LS.Config { }
namespace LS.Commands { }
namespace LS.SQL { }
namespace LS.lib { }
namespace LS.Web.lib { }
namespace Ralvorix.Html.Controls { }
namespace Ralvorix.SessionManagers { }
