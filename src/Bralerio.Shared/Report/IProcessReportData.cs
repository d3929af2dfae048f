/*
 * Report interfaces: each turns ProcessParameters into a DataSet, and the extended one also takes
 * a method name.
 */
using System.Data;

namespace Bralerio.Shared.Report
{
    public interface IProcessReportData
    {
        DataSet ProcessReportData(ProcessParameters processParameters);
    }

    public interface IProcessReportDataEx : IProcessReportData
    {
        DataSet ProcessReportDataEx(ProcessParameters processParameters, string methodName);
    }
}
