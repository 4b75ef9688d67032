namespace LS.Enums
{
    /// <summary>How a history action is shown.</summary>
    public static class ActionMethods
    {
        /// <summary>The image of an added or removed item.</summary>
        public static string GetIcon(HistoryAction action)
        {
            return action == HistoryAction.Removed ? "removed.png" : "added.png";
        }
    }
}
