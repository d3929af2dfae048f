using System.Collections.Generic;

namespace Bralerio.Shared.Report
{
    /// <summary>
    /// Named parameters of a report, handed to DataLib like any filter
    /// </summary>
    public class ProcessParameters : Dictionary<string, object>
    {
    }
}
