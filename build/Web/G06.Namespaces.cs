// Namespaces that G06's pages import (using directives) but whose types no file of them names.
namespace LS.Settings { }
namespace LS.Models.SCCM { }
namespace LS.JobCreation { }
namespace LS.FeatureToggles { }
namespace LS.Helpers { }
namespace LS.Models.Cloud.AzureService { }
namespace LS.Models.Cloud.AzureAd { }
namespace Ralvorix.Extensions { }
namespace Ralvorix.Model.Agents { }
namespace Ralvorix.Utilities.Services { }
namespace Ralvorix.Application.Sessions { }
