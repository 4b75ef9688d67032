namespace PrineMex.Utilities
{
    /// <summary>
    /// The service's database clock for code that is not handed one.
    /// </summary>
    public static class DateTimeServiceHelper
    {
        public static IDateTimeService Instance { get; private set; }

        public static void SetInstance(IDateTimeService dateTimeService)
        {
            Instance = dateTimeService;
        }

        public static System.DateTime GetDatabaseDateTime()
        {
            return Instance.GetDatabaseDateTime();
        }
    }
}
