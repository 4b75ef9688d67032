namespace LS.Enums
{
    public static class PermissionMethods
    {
        /// <summary>The icon (in ~/images) that the role forms show beside a permission.</summary>
        public static string GetIcon(Permission permission)
        {
            return "traffic-light.png";
        }
    }
}
