/*
 * Mutable status record for one batch warranty lookup job, holding its id, state, progress count
 * and estimated time.
 */
using System;

namespace PrineMex.WarrantyScanning.Helper;

public class hpJobResult
{
    private hpJobResult _hpJobResult;

    public hpJobResult(hpJobResult hpJobResult)
    {
        _hpJobResult = hpJobResult;
    }

    public hpJobResult()
    {
    }

    public Guid jobId { get; set; }

    public string status { get; set; }

    public int productsProcessed { get; set; }

    public int estimatedTime { get; set; }
}
