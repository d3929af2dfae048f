/*
 * Declares the bridge contracts for mutual-fund services: service requests, import logs,
 * transaction applications, relationship activities, and the service-request desk with its inward
 * and outward registers. The signatures use two styles. Some methods take string-keyed
 * dictionaries and return dictionaries. Others take DataTable, DataSet or single values and return
 * tables, flags or strings.
 */
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.IBridge.VMGold.MF
{
    /// <summary>
    /// Takes the whole table of requests in one call and returns one success flag.
    /// ServiceRequestBL.SaveRequest has this same signature.
    /// </summary>
    public interface IServiceRequestBridge
    {
        bool SaveRequest(DataTable requestData);
    }

    public interface IImportLogBridge
    {
        DataTable GetImportLogData(string impoType, string dbName);
    }

    /// <summary>
    /// SaveApplication takes its input as Dictionary&lt;string, object&gt;, so values keep their
    /// types. The get, delete and status methods take Dictionary&lt;string, string&gt;.
    /// </summary>
    public interface ITransactionApplicationsBridge
    {
        Dictionary<string, object> SaveApplication(Dictionary<string, object> inputPara);
        Dictionary<string, object> GetApplication(Dictionary<string, string> inputPara);
        Dictionary<string, object> DeleteApplication(Dictionary<string, string> inputPara);
        Dictionary<string, object> UpdateApplicationStatus(Dictionary<string, string> inputPara);
        /// <summary>
        /// Takes plain Branch and AppType strings rather than a dictionary, and returns a single
        /// string.
        /// </summary>
        string GetAutoAppCode(string Branch, string AppType);
        Dictionary<string, object> GetExcelData(Dictionary<string, string> inputPara);
    }

    public interface IMFRelActivityBridge
    {
        Dictionary<string, object> SaveRelActivity(Dictionary<string, object> inputPara);
        Dictionary<string, object> GetRelActivity(Dictionary<string, string> inputPara);
        Dictionary<string, object> DeleteRelActivity(Dictionary<string, string> inputPara);
        DataTable GetRMActivity(object userid);
        /// <summary>
        /// The activity key is passed as object and the new Status as int, so any key type the
        /// caller holds can be passed as it is.
        /// </summary>
        bool DismissActivity(object RelactID, int Status);
    }

    public interface IMFServiceRequestBridge
    {
        Dictionary<string, object> SaveServiceRequest(Dictionary<string, object> inputPara);
        Dictionary<string, object> GetServiceRequest(Dictionary<string, string> inputPara);
        Dictionary<string, object> DeleteServiceRequest(Dictionary<string, string> inputPara);
        Dictionary<string, object> DeleteInwardRegister(Dictionary<string, string> inputPara);
        Dictionary<string, object> DeleteOutwardRegister(Dictionary<string, string> inputPara);
        /// <summary>
        /// The dashboard filters arrive as separate arguments: dates and codes as strings, and the
        /// overdue window and RMId as ints.
        /// </summary>
        DataTable GetServReqDashBoardData(string RequTyp, string Status, string DueStat, string Branch, int OverDueIn, string Fromdate, string Todate, int RMId);
        DataTable GetActiveCustomerList(int isExport, DataTable dtParam);
        DataSet GetCustomersList(int isExport, DataTable dtParam);
        DataTable GetServReqDashBoardDocuPendList(string RequTyp);
        /// <summary>
        /// isDeleteAll and AssetFilters are passed together with the member and customer type.
        /// </summary>
        bool DeleteActiveCustomer(string membID, string custType, bool isDeleteAll, string AssetFilters);
        DataTable GetRequestType(int RequTypeID);
        DataTable GetUMInwardRegisterDeat(string Id);
        DataTable GetUMOutwardRegisterDeat(string Id);
        DataTable GetSendertype(string prefixText, string type);
        bool SaveInwardReg(DataTable dtInward);
        bool SaveOutwardReg(DataTable dtOutward);
        Dictionary<string, object> UpdateServiceRequestStatus(Dictionary<string, string> inputPara);
        string GetAutoRefCode(string Branch, string RequType);
        Dictionary<string, object> GetServRequDoc(string ServRequSLAID, int DocuID);
        bool SaveRequestType(DataTable RequTypeData);
        bool SaveRequestDocument(DataTable RequDoc);
        DataTable GetBranchName();
        bool DeleteRequType(object RequTypeID);
        bool DeleteServRequDoc(object DocuID);
        DataTable GetServRemarks();
    }
}
