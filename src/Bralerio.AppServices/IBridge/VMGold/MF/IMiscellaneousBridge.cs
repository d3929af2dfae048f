/*
 * Declares the method shapes that business classes offer to their callers: GetData lists,
 * GetDetailData gives details, and SaveData writes, each in table or data set form.
 */
using System.Data;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.IBridge.VMGold.MF
{
    public interface IMiscellaneousBridge
    {
        DataTable GetData(object filterBy);
        bool SaveData(DataTable masterTable);
        DataSet GetDetailData(object filterBy);
    }

    public interface IMiscellaneousBridgeExtended : IMiscellaneousBridge
    {
        bool SaveData(DataSet detailData);
    }

    public interface IMiscellaneousDEBridge : IMiscellaneousBridge
    {
        bool DeleteMaster(object masterID);
    }

    public interface IMFBrokerageBridge
    {
        DataTable GetData(object filterBy);
        DataSet GetDetailData(object filterBy);
        bool SaveData(DataSet masterData);
    }

    public interface IMiscellaneousBridgeMI
    {
        DataTable GetData(object filterBy);
        bool SaveData(DataTable masterTable);
        bool SaveData(DataSet detailData);
        DataSet GetDetailData(object filterBy);
        /// <summary>
        /// This is an overload by argument type: a ProcessParameters argument picks this method,
        /// and any other object picks the one above.
        /// </summary>
        DataTable GetDetailData(ProcessParameters processParameters);
    }
}
