using System;
using System.Collections.Generic;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL;

namespace PrineMex.BL
{
    /// <summary>
    /// The first run of a smart installation: no file shows first-run data to add, so it marks the
    /// first run as done (tsysConfig.FirstRun) and returns the errors it met.
    /// </summary>
    public class FirstRunManager : IFirstRunManager
    {
        public List<Tuple<string, Exception>> Run()
        {
            var errors = new List<Tuple<string, Exception>>();

            try
            {
                DB.Instance.ExecuteNonQuery("UPDATE tsysConfig SET FirstRun = 0");
            }
            catch (Exception exception)
            {
                errors.Add(Tuple.Create("Error marking the first run as done", exception));
            }

            return errors;
        }
    }
}
