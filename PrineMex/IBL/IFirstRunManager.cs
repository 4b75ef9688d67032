/*
 * Runs the first-run work and returns string-and-exception pairs.
 */
using System;
using System.Collections.Generic;

namespace PrineMex.IBL
{
    public interface IFirstRunManager
    {
        List<Tuple<string, Exception>> Run();
    }
}
