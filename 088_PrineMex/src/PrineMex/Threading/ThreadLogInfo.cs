/*
 * Carries a thread's type, id, name, liveness, status and optional start time for reporting;
 * readonly getters let them be read on readonly instances without a defensive copy.
 */
using System;

namespace PrineMex.Threading
{
    public struct ThreadLogInfo
    {
        public string Type { readonly get; set; }

        public int Id { readonly get; set; }

        public string Name { readonly get; set; }

        public bool IsAlive { readonly get; set; }

        public string Status { readonly get; set; }

        public DateTime? StartTime { readonly get; set; }
    }
}
