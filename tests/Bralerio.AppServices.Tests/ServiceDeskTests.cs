/*
 * Tests the service-desk bridges: storing service requests, numbering them and building their
 * document checklists, and request types with their documents. It also covers the inward and
 * outward registers, dashboard lists of pending documents, customers and due requests, and
 * relationship-manager activities. Many of these methods take and return dictionaries whose values
 * hold ids, flags or DataTables. The helpers therefore build those dictionaries from flat
 * key-value lists and pull a column out of a DataTable held as object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.AppServices.MediatorBridge.VMGold.MF;
using Xunit;
using static Bralerio.AppServices.Tests.TestDb;

namespace Bralerio.AppServices.Tests
{
    public class ServiceDeskTests
    {
        /// <summary>
        /// Takes object because the dictionary results hold their tables as object; a value that is
        /// not a DataTable throws InvalidCastException.
        /// </summary>
        static object[] Column(object table, string column) => ((DataTable)table).Rows.Cast<DataRow>().Select(r => r[column]).ToArray();

        /// <summary>
        /// Reads the arguments two at a time as key and value, so ("Branch", "BR1", "RequTypeID",
        /// 1) gives two entries; a trailing odd argument is ignored, and a repeated key throws.
        /// </summary>
        static Dictionary<string, object> Values(params object[] pairs) => Enumerable.Range(0, pairs.Length / 2).ToDictionary(i => (string)pairs[2 * i], i => pairs[2 * i + 1]);

        /// <summary>
        /// Takes the same pairs and turns each value into text, so an id of 5 becomes "5"; a null
        /// value would throw.
        /// </summary>
        static Dictionary<string, string> Keys(params object[] pairs) => Values(pairs).ToDictionary(e => e.Key, e => e.Value.ToString());

        [Fact]
        public void ServiceRequestBridgeStoresRequests()
        {
            var db = New();
            // Reading the empty table gives one with ServiceRequest's columns to add a row to.
            var table = db.GetDataTable("SELECT * FROM ServiceRequest");
            // RefCode and DueDate are given here, and SaveRequest stores them as they are.
            table.Rows.Add(null, "BR1/1/00001", "BR1", 1, 5, 7, "2026-03-02", "2026-03-09", "Open", null);
            Assert.True(new ServiceRequestBridge(db).SaveRequest(table));
            Assert.Equal("2026-03-09", db.ExecuteScalar("SELECT DueDate FROM ServiceRequest WHERE RefCode = 'BR1/1/00001'"));
        }

        [Fact]
        public void NewServiceRequestGetsItsCodeDueDateAndPendingDocuments()
        {
            // Type 1 has 7 SLA days and two documents, and the third document belongs to type 2.
            // Branch BR1 already has request number 4, and another branch has number 9.
            var db = New("INSERT INTO ServiceRequestType VALUES (1, 'Address', 7)",
                "INSERT INTO ServiceRequestDocument VALUES (1, 1, 'Letter'), (2, 1, 'Proof'), (3, 2, 'Cheque')",
                "INSERT INTO ServiceRequest (RefCode, RequTypeID, RequDate) VALUES ('BR1/1/00004', 1, ''), ('BR2/1/00009', 1, '')");
            var bridge = new MFServiceRequestBridge(db);
            // Saving a new request returns its generated ServRequID in the result dictionary.
            var id = bridge.SaveServiceRequest(Values("Branch", "BR1", "RequTypeID", 1, "RequDate", new DateTime(2026, 3, 30)))["ServRequID"];
            var request = bridge.GetServiceRequest(Keys("ServRequID", id));
            var row = ((DataTable)request["ServiceRequest"]).Rows[0];
            // The number continues BR1's own sequence, 4 + 1 = 5, ignoring the other branch's 9;
            // the due date is the request date plus type 1's 7 SLA days.
            Assert.Equal(new[] { "BR1/1/00005", "2026-04-06" }, new[] { row["RefCode"], row["DueDate"] });
            // The checklist is created from type 1's documents only.
            Assert.Equal(new object[] { "Letter", "Proof" }, Column(request["ServRequDoc"], "DocuName"));
            // The second argument selects one document of the request; the one passed here is not
            // yet received, so IsReceived is 0.
            Assert.Equal(new object[] { 0L }, Column(bridge.GetServRequDoc(id.ToString(), 2)["ServRequDoc"], "IsReceived"));
            var documents = (DataTable)request["ServRequDoc"];
            documents.Rows[0]["IsReceived"] = 1;
            documents.Rows[0]["ReceivedDate"] = "2026-04-01";
            bridge.SaveServiceRequest(Values("ServRequID", id, "ServRequDoc", documents));
            // ItemArray[3..] skips the first three columns, leaving IsReceived and ReceivedDate of
            // the updated document.
            Assert.Equal(new object[] { 1L, "2026-04-01" }, ((DataTable)bridge.GetServRequDoc(id.ToString(), 1)["ServRequDoc"]).Rows[0].ItemArray[3..]);
            // With one document received, only the other stays in the dashboard's pending list.
            Assert.Equal(new object[] { "Proof" }, Column(bridge.GetServReqDashBoardDocuPendList(""), "PendingDocuNames"));

            Assert.True((bool)bridge.UpdateServiceRequestStatus(Keys("ServRequID", id, "Status", "Closed"))["Result"]);
            // Saving remarks on an existing request keeps its RefCode instead of drawing a new
            // number.
            Assert.Equal("BR1/1/00005", bridge.SaveServiceRequest(Values("ServRequID", id, "Remarks", "Done"))["RefCode"]);
            Assert.True((bool)bridge.DeleteServiceRequest(Keys("ServRequID", id))["Result"]);
            // Deleting the request also removed its checklist rows.
            Assert.Equal(0L, db.ExecuteScalar("SELECT COUNT(*) FROM ServRequDoc"));
        }

        [Fact]
        public void RequestTypesKeepTheirDocuments()
        {
            var db = New();
            var bridge = new MFServiceRequestBridge(db);
            // With 0 the whole list is returned, and its table serves as the template for new
            // types.
            var types = bridge.GetRequestType(0);
            types.Rows.Add(1, "Nom", 10);
            types.Rows.Add(2, "Bank", 5);
            Assert.True(bridge.SaveRequestType(types));
            var documents = db.GetDataTable("SELECT * FROM ServiceRequestDocument");
            // Document 1 belongs to type 2, and document 2 belongs to type 1.
            documents.Rows.Add(1, 2, "Cheque");
            documents.Rows.Add(2, 1, "Form");
            Assert.True(bridge.SaveRequestDocument(documents));

            // Types are listed by name, and passing a type ID returns that type alone.
            Assert.Equal(new object[] { "Bank", "Nom" }, Column(bridge.GetRequestType(0), "RequTypeName"));
            Assert.Equal(new object[] { 5L }, Column(bridge.GetRequestType(2), "SLADays"));
            Assert.True(bridge.DeleteRequType(2));
            Assert.True(bridge.DeleteServRequDoc(2));
            // Although the two documents belong to different types, the two deletes together leave
            // no document rows.
            Assert.Equal(0L, db.ExecuteScalar("SELECT COUNT(*) FROM ServiceRequestDocument"));
        }

        [Fact]
        public void RegistersStoreEntriesAndSuggestSenders()
        {
            var db = New("INSERT INTO Customer (CustomerName) VALUES ('Ravi'), ('Rajesh'), ('Anita')", "INSERT INTO InwardRegister VALUES (1, '2026-03-01', 'Courier', 'BD', '', '')");
            var bridge = new MFServiceRequestBridge(db);
            // An empty filter lists all inward entries; the seeded entry has ID 1.
            var inward = bridge.GetUMInwardRegisterDeat("");
            inward.Rows.Add(2, "2026-03-02", "Courier", "DTDC", "", "");
            Assert.True(bridge.SaveInwardReg(inward));
            // Filtering by "2" returns only the added entry.
            Assert.Equal(new object[] { "DTDC" }, Column(bridge.GetUMInwardRegisterDeat("2"), "SenderName"));
            // Sender suggestions match the start of the name regardless of case. "Ra" finds two
            // customers in name order, and "d" finds the courier added above but not the seeded
            // one, whose name only contains that letter.
            Assert.Equal(new object[] { "Rajesh", "Ravi" }, Column(bridge.GetSendertype("Ra", "Customer"), "SenderName"));
            Assert.Equal(new object[] { "DTDC" }, Column(bridge.GetSendertype("d", "Courier"), "SenderName"));
            Assert.True((bool)bridge.DeleteInwardRegister(Keys("InwardID", 1))["Result"]);

            var outward = bridge.GetUMOutwardRegisterDeat(null);
            // Outward entries go through the same steps as inward ones, starting from the template
            // that GetUMOutwardRegisterDeat(null) returns.
            outward.Rows.Add(1, "2026-03-03", "Customer", "Anita", "", "");
            Assert.True(bridge.SaveOutwardReg(outward));
            Assert.True((bool)bridge.DeleteOutwardRegister(Keys("OutwardID", 1))["Result"]);
        }

        [Fact]
        public void DashboardListsPendingDocumentsAndCustomers()
        {
            // Four customers are of type R, one of them inactive, and one active customer is of
            // type C. Request A is open with one document still missing, and request B is closed.
            var db = New("INSERT INTO Customer (CustomerName, CustomerType, IsActive) VALUES ('Ravi', 'R', 1), ('Rajesh', 'R', 1), ('Ramesh', 'R', 0), ('Raman', 'C', 1), ('Anita', 'R', 1)",
                "INSERT INTO Folio (FolioNo, CustomerID) VALUES ('F-1', 1), ('F-2', 2), ('F-4', 4)",
                "INSERT INTO ServiceRequestType VALUES (1, 'Nom', 10)", "INSERT INTO ServiceRequestDocument VALUES (1, 1, 'Form'), (2, 1, 'Proof')",
                "INSERT INTO ServiceRequest (RefCode, RequTypeID, CustomerID, RequDate, Status) VALUES ('A', 1, 1, '', 'Open'), ('B', 1, 2, '', 'Closed')",
                "INSERT INTO ServRequDoc (ServRequID, DocuID, IsReceived) VALUES (1, 1, 1), (1, 2, 0), (2, 1, 0)");
            var bridge = new MFServiceRequestBridge(db);
            var pending = bridge.GetServReqDashBoardDocuPendList("");
            // The closed request's missing document is not listed, so only the open request's
            // document shows, under customer 1's name.
            Assert.Equal(new object[] { "Proof" }, Column(pending, "PendingDocuNames"));
            Assert.Equal(new object[] { "Ravi" }, Column(pending, "CustomerName"));

            // A one-row table of filter values: type R, no RM, and a name starting with Ra.
            var param = db.GetDataTable("SELECT 'R' AS CustomerType, '' AS RMID, 'Ra' AS CustomerName");
            // Matches customers 1 and 2 in name order. The inactive customer and the type C
            // customer are left out, as is customer 5, whose name does not start with Ra.
            Assert.Equal(new object[] { "Rajesh", "Ravi" }, Column(bridge.GetActiveCustomerList(0, param), "CustomerName"));
            // The Folio table holds the folios of those two customers; F-4 belongs to the type C
            // customer and is not included.
            Assert.Equal(new object[] { "F-1", "F-2" }, Column(bridge.GetCustomersList(1, param).Tables["Folio"], "FolioNo"));
            Assert.True(bridge.DeleteActiveCustomer("1", null, false, null));
            Assert.True(bridge.DeleteActiveCustomer(null, "R", true, null));
            // After both deletes, only the type C customer is still listed as active.
            Assert.Equal(new object[] { "Raman" }, Column(bridge.GetActiveCustomerList(1, null), "CustomerName"));
        }

        [Fact]
        public void DashboardPicksOverdueRequestsAndThoseDueWithinDays()
        {
            // Due dates are built from today, so the overdue and due-in windows hold on any run
            // date; the request date is fixed in the past.
            string Row(string code, int due, string status) => $"('{code}', 1, '2020-01-01', '{DateTime.Today.AddDays(due):yyyy-MM-dd}', '{status}')";
            // Relative to today, A is 3 days overdue, B is due in 2, C in 8, D is 5 days overdue
            // but closed, and E is due today.
            var db = New("INSERT INTO ServiceRequestType VALUES (1, 'Nom', 10)", "INSERT INTO ServiceRequest (RefCode, RequTypeID, RequDate, DueDate, Status) VALUES "
                + string.Join(", ", Row("A", -3, "Open"), Row("B", 2, "Open"), Row("C", 8, "Open"), Row("D", -5, "Closed"), Row("E", 0, "Open")));
            var bridge = new MFServiceRequestBridge(db);

            var overdue = bridge.GetServReqDashBoardData("", "", "OverDue", "", 0, "", "", 0);
            // Only A is overdue, since D is closed and E, due today, is not yet late; OverDueDays
            // counts the 3 days.
            Assert.Equal(new object[] { "A" }, Column(overdue, "RefCode"));
            Assert.Equal(new object[] { 3L }, Column(overdue, "OverDueDays"));
            // Due within 5 days gives E (0 days) and B (2), soonest first; C at 8 days and the
            // overdue A fall outside.
            Assert.Equal(new object[] { "E", "B" }, Column(bridge.GetServReqDashBoardData("1", "Open", "DueIn", "", 5, "", "", 0), "RefCode"));
        }

        [Fact]
        public void RelActivityBridgeListsAnRMsOpenActivities()
        {
            var db = New("INSERT INTO Customer (CustomerName) VALUES ('Ravi'), ('Anita')");
            var bridge = new MFRelActivityBridge(db);
            // A save without RelactID adds a new activity and returns its generated ID.
            var first = bridge.SaveRelActivity(Values("RMID", 7, "CustomerID", 1, "ActivityDate", "2026-03-10"))["RelactID"];
            var second = bridge.SaveRelActivity(Values("RMID", 7, "CustomerID", 2, "ActivityDate", "2026-03-11"))["RelactID"];
            // A save that carries RelactID updates that activity and returns the same ID.
            Assert.Equal(first, bridge.SaveRelActivity(Values("RelactID", first, "RMID", 7, "CustomerID", 1, "ActivityDate", "2026-03-12"))["RelactID"]);

            // The RM's activities are listed by customer name, so customer 2 comes before customer
            // 1.
            Assert.Equal(new object[] { "Anita", "Ravi" }, Column(bridge.GetRMActivity(7), "CustomerName"));
            // The update moved the first activity's date, and reading it back shows the new date.
            Assert.Equal(new object[] { "2026-03-12" }, Column(bridge.GetRelActivity(Keys("RelactID", first))["RelActivity"], "ActivityDate"));
            Assert.True(bridge.DismissActivity(second, 1));
            // The dismissed activity drops out of the list, which is fetched here with the RM ID
            // as text.
            Assert.Equal(new object[] { first }, Column(bridge.GetRMActivity("7"), "RelactID"));
            Assert.True((bool)bridge.DeleteRelActivity(Keys("RelactID", first))["Result"]);
        }
    }
}
