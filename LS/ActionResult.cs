namespace LS
{
    /// <summary>The result of an action; Assets.aspx's code-behind names it (an alias) and uses no member of it.</summary>
    public class ActionResult
    {
    }
}
