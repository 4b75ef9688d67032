using LS;
using LS.Helpdesk;

public partial class hduser : LSPage
{ 
}
