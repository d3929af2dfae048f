using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Service desk: requests and their documents, request types, inward and outward registers,
    /// dashboards and customer lists. A request is open while its Status is 'Open'.
    /// </summary>
    public class MFServiceRequestBL
    {
        DataLib dataLibrary = null;

        public MFServiceRequestBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Adds a request (no ServRequID): its RefCode from GetAutoRefCode, DueDate = RequDate + its type's SLADays,
        /// and its type's documents as pending; or updates the given columns of an existing one. The changes of a "ServRequDoc" table
        /// (as GetServiceRequest answers it, e.g. IsReceived and ReceivedDate) are stored too. Answers {"ServRequID", "RefCode"}.
        /// </summary>
        public Dictionary<string, object> SaveServiceRequest(Dictionary<string, object> inputPara)
        {
            // This copy takes the RefCode and ServRequID written below, so the caller's dictionary
            // stays as it was.
            Dictionary<string, object> request = new Dictionary<string, object>(inputPara);
            // A missing, null or empty ServRequID means a new request. In the update, a null value
            // keeps the stored column, and RETURNING gives back the existing RefCode.
            if (Convert.ToString(request.GetValueOrDefault("ServRequID")) != "")
                request["RefCode"] = dataLibrary.ExecuteScalar(@"UPDATE ServiceRequest SET Branch = COALESCE(@Branch, Branch), RequTypeID = COALESCE(@RequTypeID, RequTypeID),
                    CustomerID = COALESCE(@CustomerID, CustomerID), RMID = COALESCE(@RMID, RMID), RequDate = COALESCE(@RequDate, RequDate), DueDate = COALESCE(@DueDate, DueDate),
                    Status = COALESCE(@Status, Status), Remarks = COALESCE(@Remarks, Remarks) WHERE ServRequID = @ServRequID RETURNING RefCode", request);
            else
                dataLibrary.InTransaction(() =>
                {
                    // Any RefCode in the input is replaced here. For prefix "B1/3/" with highest
                    // code B1/3/00007, the new code is B1/3/00008.
                    request["RefCode"] = GetAutoRefCode(Convert.ToString(request.GetValueOrDefault("Branch")), Convert.ToString(request.GetValueOrDefault("RequTypeID")));
                    // With SLADays 5 the DueDate is RequDate plus 5 days. An unknown RequTypeID
                    // makes the modifier null and so the DueDate null. Status defaults to 'Open'.
                    request["ServRequID"] = dataLibrary.ExecuteScalar(@"INSERT INTO ServiceRequest (RefCode, Branch, RequTypeID, CustomerID, RMID, RequDate, DueDate, Status, Remarks)
                        VALUES (@RefCode, @Branch, @RequTypeID, @CustomerID, @RMID, @RequDate,
                        date(@RequDate, (SELECT '+' || SLADays || ' days' FROM ServiceRequestType WHERE RequTypeID = @RequTypeID)), COALESCE(@Status, 'Open'), @Remarks)
                        RETURNING ServRequID", request);
                    // Copies the type's document list onto the new request, one ServRequDoc row
                    // per DocuID.
                    return dataLibrary.ExecuteNonQuery("INSERT INTO ServRequDoc (ServRequID, DocuID) SELECT @ServRequID, DocuID FROM ServiceRequestDocument WHERE RequTypeID = @RequTypeID", request);
                });
            // Runs after either branch and outside the transaction. A failure here leaves the
            // request already saved.
            if (request.GetValueOrDefault("ServRequDoc") is DataTable documents) dataLibrary.SaveTable(documents, "ServRequDoc");
            return new Dictionary<string, object> { { "ServRequID", request["ServRequID"] }, { "RefCode", request["RefCode"] } };
        }

        /// <summary>
        /// The request of a ServRequID and its documents: {"ServiceRequest", "ServRequDoc"}
        /// </summary>
        public Dictionary<string, object> GetServiceRequest(Dictionary<string, string> inputPara)
        {
            // The Documents query also reads @DocuID, and a null or 0 value gives every document
            // of the request. Table 0 is the request, table 1 its documents.
            DataSet request = dataLibrary.GetDataSet(@"SELECT r.*, t.RequTypeName FROM ServiceRequest r LEFT JOIN ServiceRequestType t ON t.RequTypeID = r.RequTypeID
                WHERE r.ServRequID = @ServRequID; " + Documents, inputPara);
            return new Dictionary<string, object> { { "ServiceRequest", request.Tables[0] }, { "ServRequDoc", request.Tables[1] } };
        }

        /// <summary>
        /// Deletes a request and its documents
        /// </summary>
        public Dictionary<string, object> DeleteServiceRequest(Dictionary<string, string> inputPara)
        {
            return Result(dataLibrary.InTransaction(() =>
            {
                // Document rows go first, so none is left pointing at a removed request.
                dataLibrary.ExecuteNonQuery("DELETE FROM ServRequDoc WHERE ServRequID = @ServRequID", inputPara);
                // Result reports only this count, so it is false when no request had that
                // ServRequID.
                return dataLibrary.ExecuteNonQuery("DELETE FROM ServiceRequest WHERE ServRequID = @ServRequID", inputPara);
            }));
        }

        /// <summary>
        /// Sets the Status of a ServRequID
        /// </summary>
        public Dictionary<string, object> UpdateServiceRequestStatus(Dictionary<string, string> inputPara)
        {
            return Result(dataLibrary.ExecuteNonQuery("UPDATE ServiceRequest SET Status = @Status WHERE ServRequID = @ServRequID", inputPara));
        }

        /// <summary>
        /// Branch/RequType/the next 5-digit number of the codes of that branch and type
        /// </summary>
        public string GetAutoRefCode(string Branch, string RequType)
        {
            // The prefix is matched exactly and the rest is read as a number. A null Branch gives
            // prefix "/3/". Past 99999 the number grows to six digits.
            return (string)dataLibrary.ExecuteScalar(@"SELECT @Prefix || printf('%05d', COALESCE(MAX(CAST(substr(RefCode, length(@Prefix) + 1) AS INTEGER)), 0) + 1)
                FROM ServiceRequest WHERE substr(RefCode, 1, length(@Prefix)) = @Prefix", new Hashtable { { "Prefix", Branch + "/" + RequType + "/" } });
        }

        /// <summary>
        /// The documents of a request (ServRequSLAID = its ServRequID), one DocuID or all (0): {"ServRequDoc"}
        /// </summary>
        public Dictionary<string, object> GetServRequDoc(string ServRequSLAID, int DocuID)
        {
            // ServRequSLAID is bound as the ServRequID.
            return new Dictionary<string, object> { { "ServRequDoc", dataLibrary.GetDataTable(Documents, new Hashtable { { "ServRequID", ServRequSLAID }, { "DocuID", DocuID } }) } };
        }

        /// <summary>
        /// One request type, or all (0)
        /// </summary>
        public DataTable GetRequestType(int RequTypeID)
        {
            // NULLIF turns 0 into null, so 0 lists every type.
            return dataLibrary.GetDataTable("SELECT RequTypeID, RequTypeName, SLADays FROM ServiceRequestType WHERE (NULLIF(@RequTypeID, 0) IS NULL OR RequTypeID = @RequTypeID) ORDER BY RequTypeName",
                new Hashtable { { "RequTypeID", RequTypeID } });
        }

        public bool SaveRequestType(DataTable RequTypeData)
        {
            // True only when at least one row was written. A table with no changes answers false.
            return dataLibrary.SaveTable(RequTypeData, "ServiceRequestType") > 0;
        }

        /// <summary>
        /// Deletes a request type with its documents
        /// </summary>
        public bool DeleteRequType(object RequTypeID)
        {
            // The type's documents are removed first, in the same transaction as the type.
            return dataLibrary.InTransaction(() => dataLibrary.ExecuteNonQuery("DELETE FROM ServiceRequestDocument WHERE RequTypeID = @ID; DELETE FROM ServiceRequestType WHERE RequTypeID = @ID",
                new Hashtable { { "ID", RequTypeID } })) > 0;
        }

        /// <summary>
        /// Stores the documents (ServiceRequestDocument) that request types need
        /// </summary>
        public bool SaveRequestDocument(DataTable RequDoc)
        {
            return dataLibrary.SaveTable(RequDoc, "ServiceRequestDocument") > 0;
        }

        /// <summary>
        /// Deletes a document of a request type (a ServiceRequestDocument)
        /// </summary>
        public bool DeleteServRequDoc(object DocuID)
        {
            // Requests keep their ServRequDoc rows for this DocuID. Documents then shows them with
            // a null DocuName through its LEFT JOIN.
            return dataLibrary.ExecuteNonQuery("DELETE FROM ServiceRequestDocument WHERE DocuID = @DocuID", new Hashtable { { "DocuID", DocuID } }) > 0;
        }

        public DataTable GetServRemarks()
        {
            return dataLibrary.GetDataTable("SELECT RemarkID, Remarks FROM ServRemarks ORDER BY Remarks");
        }

        public DataTable GetBranchName()
        {
            return dataLibrary.GetDataTable("SELECT BranchID, BranchCode, BranchName FROM Branch ORDER BY BranchName");
        }

        public bool SaveInwardReg(DataTable dtInward)
        {
            return dataLibrary.SaveTable(dtInward, "InwardRegister") > 0;
        }

        public bool SaveOutwardReg(DataTable dtOutward)
        {
            return dataLibrary.SaveTable(dtOutward, "OutwardRegister") > 0;
        }

        /// <summary>
        /// One inward entry by InwardID, or all (empty or null Id)
        /// </summary>
        public DataTable GetUMInwardRegisterDeat(string Id)
        {
            // NULLIF makes an empty Id act like null, so both list every entry.
            return dataLibrary.GetDataTable("SELECT * FROM InwardRegister WHERE (NULLIF(@ID, '') IS NULL OR InwardID = @ID) ORDER BY InwardDate, InwardID", new Hashtable { { "ID", Id } });
        }

        /// <summary>
        /// One outward entry by OutwardID, or all (empty or null Id)
        /// </summary>
        public DataTable GetUMOutwardRegisterDeat(string Id)
        {
            return dataLibrary.GetDataTable("SELECT * FROM OutwardRegister WHERE (NULLIF(@ID, '') IS NULL OR OutwardID = @ID) ORDER BY OutwardDate, OutwardID", new Hashtable { { "ID", Id } });
        }

        public Dictionary<string, object> DeleteInwardRegister(Dictionary<string, string> inputPara)
        {
            return Result(dataLibrary.ExecuteNonQuery("DELETE FROM InwardRegister WHERE InwardID = @InwardID", inputPara));
        }

        public Dictionary<string, object> DeleteOutwardRegister(Dictionary<string, string> inputPara)
        {
            return Result(dataLibrary.ExecuteNonQuery("DELETE FROM OutwardRegister WHERE OutwardID = @OutwardID", inputPara));
        }

        /// <summary>
        /// The names of a sender type that start with prefixText (SenderName): type "Customer" the active customers,
        /// "Branch" the branches, "AMC" the AMCs of the schemes, any other type the senders of that SenderType in the inward register
        /// </summary>
        public DataTable GetSendertype(string prefixText, string type)
        {
            // Only the branch matching @Type yields rows, and UNION drops duplicate names. A null
            // prefix becomes "" because null || '%' would match nothing. A % or _ in prefixText
            // acts as a wildcard.
            return dataLibrary.GetDataTable(@"SELECT SenderName FROM (SELECT CustomerName AS SenderName FROM Customer WHERE @Type = 'Customer' AND IsActive = 1
                UNION SELECT BranchName FROM Branch WHERE @Type = 'Branch' UNION SELECT AMC FROM Scheme WHERE @Type = 'AMC'
                UNION SELECT SenderName FROM InwardRegister WHERE @Type NOT IN ('Customer', 'Branch', 'AMC') AND SenderType = @Type)
                WHERE SenderName LIKE @Prefix || '%' ORDER BY SenderName", new Hashtable { { "Prefix", prefixText ?? "" }, { "Type", type } });
        }

        /// <summary>
        /// Requests with type and customer name, DueDate, Status and days overdue; each argument filters when given
        /// (empty or 0 = any; RequTyp a RequTypeID, dates on RequDate). DueStat "OverDue": open and DueDate before today;
        /// "DueIn": open and DueDate from today to today + OverDueIn days; anything else: any.
        /// </summary>
        public DataTable GetServReqDashBoardData(string RequTyp, string Status, string DueStat, string Branch, int OverDueIn, string Fromdate, string Todate, int RMId)
        {
            // OverDueDays counts only open requests: 10 days past DueDate gives 10, and not yet
            // due gives 0 through MAX. For 'DueIn' with OverDueIn 7, BETWEEN includes both today
            // and today + 7.
            return dataLibrary.GetDataTable(@"SELECT r.ServRequID, r.RefCode, r.Branch, r.RequTypeID, t.RequTypeName, r.CustomerID, c.CustomerName, r.RMID, r.RequDate, r.DueDate, r.Status,
                CASE WHEN r.Status = 'Open' THEN MAX(0, CAST(julianday(@Today) - julianday(r.DueDate) AS INTEGER)) ELSE 0 END AS OverDueDays
                FROM ServiceRequest r JOIN ServiceRequestType t ON t.RequTypeID = r.RequTypeID LEFT JOIN Customer c ON c.CustomerID = r.CustomerID
                WHERE (NULLIF(@RequTyp, '') IS NULL OR r.RequTypeID = @RequTyp) AND (NULLIF(@Status, '') IS NULL OR r.Status = @Status)
                AND (NULLIF(@Branch, '') IS NULL OR r.Branch = @Branch) AND (NULLIF(@RMId, 0) IS NULL OR r.RMID = @RMId)
                AND (NULLIF(@Fromdate, '') IS NULL OR r.RequDate >= @Fromdate) AND (NULLIF(@Todate, '') IS NULL OR r.RequDate <= @Todate)
                AND CASE @DueStat WHEN 'OverDue' THEN r.Status = 'Open' AND r.DueDate < @Today
                    WHEN 'DueIn' THEN r.Status = 'Open' AND r.DueDate BETWEEN @Today AND date(@Today, '+' || @OverDueIn || ' days') ELSE 1 END
                ORDER BY r.DueDate, r.ServRequID", new Hashtable { { "RequTyp", RequTyp }, { "Status", Status }, { "DueStat", DueStat }, { "Branch", Branch },
                { "OverDueIn", OverDueIn }, { "Fromdate", Fromdate }, { "Todate", Todate }, { "RMId", RMId }, { "Today", DateTime.Today } });
        }

        /// <summary>
        /// Open requests (of a RequTypeID, empty = any) with documents not yet received: their count and names
        /// </summary>
        public DataTable GetServReqDashBoardDocuPendList(string RequTyp)
        {
            // The inner joins drop requests with every document received, and documents whose
            // definition was deleted. COUNT(*) counts pending rows per request.
            return dataLibrary.GetDataTable(@"SELECT r.ServRequID, r.RefCode, r.Branch, t.RequTypeName, c.CustomerName, r.RequDate, r.DueDate,
                COUNT(*) AS PendingDocuments, group_concat(d.DocuName, ', ') AS PendingDocuNames
                FROM ServiceRequest r JOIN ServiceRequestType t ON t.RequTypeID = r.RequTypeID LEFT JOIN Customer c ON c.CustomerID = r.CustomerID
                JOIN ServRequDoc s ON s.ServRequID = r.ServRequID AND s.IsReceived = 0 JOIN ServiceRequestDocument d ON d.DocuID = s.DocuID
                WHERE r.Status = 'Open' AND (NULLIF(@RequTyp, '') IS NULL OR r.RequTypeID = @RequTyp)
                GROUP BY r.ServRequID ORDER BY r.DueDate, r.ServRequID", new Hashtable { { "RequTyp", RequTyp } });
        }

        /// <summary>
        /// Active customers filtered by dtParam's first row (CustomerType, BranchID, RMID, CustomerName as a prefix; empty = any).
        /// isExport 1: all columns, for export; otherwise the list columns.
        /// </summary>
        public DataTable GetActiveCustomerList(int isExport, DataTable dtParam)
        {
            // Each column of dtParam's first row becomes a parameter of ActiveCustomers.
            return dataLibrary.GetDataTable(CustomerColumns(isExport) + ActiveCustomers + " ORDER BY c.CustomerName", Filters(dtParam));
        }

        /// <summary>
        /// The customers of GetActiveCustomerList ("Customer") and their folios ("Folio")
        /// </summary>
        public DataSet GetCustomersList(int isExport, DataTable dtParam)
        {
            // The folio query reuses the same filters, so folios belong exactly to the customers
            // listed.
            DataSet customers = dataLibrary.GetDataSet(CustomerColumns(isExport) + ActiveCustomers + @" ORDER BY c.CustomerName;
                SELECT f.FolioID, f.FolioNo, f.CustomerID, f.AMC, f.KYCStatus FROM Folio f WHERE f.CustomerID IN (SELECT c.CustomerID" + ActiveCustomers + ") ORDER BY f.CustomerID, f.FolioNo", Filters(dtParam));
            // Tables are named here because GetDataSet answers them by position only.
            customers.Tables[0].TableName = "Customer";
            customers.Tables[1].TableName = "Folio";
            return customers;
        }

        /// <summary>
        /// Makes customer membID inactive, or with isDeleteAll every active customer of custType; true where rows changed.
        /// AssetFilters is not used: customers carry no asset classes.
        /// </summary>
        public bool DeleteActiveCustomer(string membID, string custType, bool isDeleteAll, string AssetFilters)
        {
            // A soft delete: only active rows change, so repeating the call answers false.
            return dataLibrary.ExecuteNonQuery("UPDATE Customer SET IsActive = 0 WHERE IsActive = 1 AND CASE WHEN @All THEN CustomerType = @CustType ELSE CustomerID = @MembID END",
                new Hashtable { { "MembID", membID }, { "CustType", custType }, { "All", isDeleteAll } }) > 0;
        }

        static Dictionary<string, object> Result(int changed)
        {
            // {"Result": true} when at least one row changed.
            return new Dictionary<string, object> { { "Result", changed > 0 } };
        }

        /// <summary>
        /// The values of dtParam's first row by column name
        /// </summary>
        static Hashtable Filters(DataTable dtParam)
        {
            Hashtable filters = new Hashtable();
            // A null or empty dtParam gives no parameters. Only the first row is read, and its
            // values may be DBNull.
            if (dtParam != null && dtParam.Rows.Count > 0)
                foreach (DataColumn column in dtParam.Columns) filters[column.ColumnName] = dtParam.Rows[0][column];
            return filters;
        }

        static string CustomerColumns(int isExport)
        {
            // Only isExport 1 adds the export columns. Any other value gives the list columns.
            return "SELECT c.CustomerID, c.CustomerName, c.CustomerType, b.BranchName" + (isExport == 1 ? ", c.BranchID, c.RMID, c.Email, c.IsActive" : "");
        }

        /// <summary>
        /// Starts with " FROM" so it can follow CustomerColumns or "SELECT c.CustomerID". A % or _
        /// in CustomerName acts as a wildcard.
        /// </summary>
        const string ActiveCustomers = @" FROM Customer c LEFT JOIN Branch b ON b.BranchID = c.BranchID WHERE c.IsActive = 1 AND (NULLIF(@CustomerType, '') IS NULL OR c.CustomerType = @CustomerType)
                AND (NULLIF(@BranchID, '') IS NULL OR c.BranchID = @BranchID) AND (NULLIF(@RMID, '') IS NULL OR c.RMID = @RMID)
                AND (NULLIF(@CustomerName, '') IS NULL OR c.CustomerName LIKE @CustomerName || '%')";

        /// <summary>
        /// The LEFT JOIN keeps documents whose ServiceRequestDocument was deleted.
        /// </summary>
        const string Documents = @"SELECT s.ServRequID, s.DocuID, d.DocuName, s.IsReceived, s.ReceivedDate FROM ServRequDoc s LEFT JOIN ServiceRequestDocument d ON d.DocuID = s.DocuID
            WHERE s.ServRequID = @ServRequID AND (NULLIF(@DocuID, 0) IS NULL OR s.DocuID = @DocuID) ORDER BY d.DocuName";
    }
}
