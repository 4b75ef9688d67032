/// <summary>
/// Declares one parameterless Refresh method that implementing types must provide.
/// </summary>
internal interface IRefreshable
{
	void Refresh();
}
