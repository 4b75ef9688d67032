// Namespaces that the G02 pages import (using directives) and whose types they don't use.
namespace LS.Web.UI { }
