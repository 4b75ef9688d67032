public partial class reporttest
{
}
