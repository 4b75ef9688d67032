// Namespaces that pages of the first commit import (using directives) but whose types no file of it names.
namespace LS.Tasks { }
namespace LS.Entities.LsMain.Groups { }
namespace LS.Entities.LsMain.Users { }
namespace DocumentationTools { }
namespace Ralvorix.Data.Cached.Translations { }
namespace Ralvorix.DOM { }
namespace LS.Models.Administration.Reporting { }
namespace LS.Models.Reporting.Fields { }
namespace LS.Reporting.Fields.QueryParts { }
