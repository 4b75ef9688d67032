namespace System.Web.UI
{
    /// <summary>Names the files that a precompiled page was built from (the SQL Server license page carries it);
    /// nothing reads it at run time.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PageFileDependencyAttribute : Attribute
    {
        public PageFileDependencyAttribute(string[] files)
        {
            Files = files;
        }

        public string[] Files { get; }
    }
}
