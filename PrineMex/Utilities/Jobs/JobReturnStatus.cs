namespace PrineMex.Utilities.Jobs
{
    /// <summary>
    /// What a job tells the runner after a run: RescheduleJob when it changed its Interval.
    /// </summary>
    public enum JobReturnStatus
    {
        Finished,
        RescheduleJob
    }
}
