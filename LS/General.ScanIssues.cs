namespace LS
{
    public static partial class General
    {
        /// <summary>The name is a workgroup that a workgroup scan target names (tsysASWorkgroups), not a domain.</summary>
        public static bool IsWorkgroupName(string name)
        {
            return !string.IsNullOrEmpty(name) && System.Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysASWorkgroups WHERE Workgroup = @name", DB.NewDBParameter("@name", name))) > 0;
        }
    }
}
