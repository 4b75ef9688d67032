namespace PrineMex.Utilities.Sql
{
    /// <summary>
    /// The repositories of the service's container.
    /// </summary>
    public static class RepositoryBuilder
    {
        public static T GetRepository<T>()
        {
            return DiContainer.GetInstance<T>();
        }
    }
}
