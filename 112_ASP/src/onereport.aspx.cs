using System.Web;
using LS;

public partial class Widgets_onereport: Controls_onereport
{
 
}
