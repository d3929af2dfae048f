/*
 * Passes mutual-fund service-request work from callers to MFServiceRequestBL. That work covers
 * saving, fetching, updating and deleting requests, inward and outward register entries, request
 * types and request documents, plus dashboard, customer, branch and remark lookups. Every method
 * builds a fresh MFServiceRequestBL around the DataLib given to the constructor, forwards its
 * arguments unchanged and returns the business layer's result as is. No business object outlives a
 * call, so the only state shared between calls is that DataLib. Exceptions are rethrown with a
 * bare throw, which keeps their type and stack trace.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MF;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    /// <summary>
    /// Within this class no method depends on another having run first. Every call stands alone
    /// apart from the shared dataLibrary reference.
    /// </summary>
    public class MFServiceRequestBridge : IMFServiceRequestBridge
    {
        /// <summary>
        /// The DataLib handed to every MFServiceRequestBL this class creates. Whatever the
        /// constructor received, null included, is passed on without a check here.
        /// </summary>
        private DataLib dataLibrary = null;

        /// <summary>
        /// Only stores the reference. No connection is opened and nothing is validated at
        /// construction time.
        /// </summary>
        public MFServiceRequestBridge(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }

        /// <summary>
        /// Takes object-valued input, unlike the string-to-string maps that the fetch, delete and
        /// status methods accept. Values of any type therefore reach
        /// MFServiceRequestBL.SaveServiceRequest, and the dictionary it returns comes straight
        /// back.
        /// </summary>
        public Dictionary<string, object> SaveServiceRequest(Dictionary<string, object> inputPara)
        {
            // Declared outside the try so that the finally block can reach it.
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                // A new business object for each call; nothing from an earlier call is reused.
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.SaveServiceRequest(inputPara);
            }
            catch
            {
                // A bare throw rethrows the same exception with its stack trace intact, so callers
                // see the business layer's failure unchanged.
                throw;
            }
            finally
            {
                // The return value is already evaluated before finally runs, so clearing the local
                // does not change what the caller receives.
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Forwards the string-to-string parameter map and hands back the business layer's
        /// dictionary untouched.
        /// </summary>
        public Dictionary<string, object> GetServiceRequest(Dictionary<string, string> inputPara)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetServiceRequest(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Whether and how the request is deleted is decided entirely by MFServiceRequestBL. The
        /// outcome comes back in the returned dictionary, not as a bool.
        /// </summary>
        public Dictionary<string, object> DeleteServiceRequest(Dictionary<string, string> inputPara)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.DeleteServiceRequest(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Same pass-through as DeleteServiceRequest, aimed at an inward register entry.
        /// </summary>
        public Dictionary<string, object> DeleteInwardRegister(Dictionary<string, string> inputPara)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.DeleteInwardRegister(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Outward-register counterpart of DeleteInwardRegister, with the same dictionary in and
        /// dictionary out.
        /// </summary>
        public Dictionary<string, object> DeleteOutwardRegister(Dictionary<string, string> inputPara)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.DeleteOutwardRegister(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// The eight filter values go through in the same order as the business method's
        /// parameters. Several are strings, such as Status, DueStat and Branch, so a reordering
        /// here would still compile but would swap filters silently. Dates travel as strings and
        /// are not parsed in this class.
        /// </summary>
        public DataTable GetServReqDashBoardData(string RequTyp, string Status, string DueStat, string Branch, int OverDueIn, string Fromdate, string Todate, int RMId)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetServReqDashBoardData(RequTyp, Status, DueStat, Branch, OverDueIn, Fromdate, Todate, RMId);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// isExport is an int flag and dtParam a table of parameters. Both are forwarded untouched,
        /// and a single DataTable comes back.
        /// </summary>
        public DataTable GetActiveCustomerList(int isExport, DataTable dtParam)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetActiveCustomerList(isExport, dtParam);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Takes the same inputs as GetActiveCustomerList but returns a DataSet, so the business
        /// layer can hand back more than one table.
        /// </summary>
        public DataSet GetCustomersList(int isExport, DataTable dtParam)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetCustomersList(isExport, dtParam);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }


        /// <summary>
        /// Filtered only by request type. The string goes through as given.
        /// </summary>
        public DataTable GetServReqDashBoardDocuPendList(string RequTyp)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetServReqDashBoardDocuPendList(RequTyp);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Returns the business layer's bool directly. isDeleteAll and AssetFilters are not
        /// interpreted here.
        /// </summary>
        public Boolean DeleteActiveCustomer(string membID, string custType, bool isDeleteAll, string AssetFilters)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.DeleteActiveCustomer(membID, custType, isDeleteAll, AssetFilters);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Looks up request types by numeric id. How any particular id is treated is left to
        /// MFServiceRequestBL.
        /// </summary>
        public DataTable GetRequestType(int RequTypeID)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetRequestType(RequTypeID);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// The Id arrives as a string and is forwarded without parsing.
        /// </summary>
        public DataTable GetUMInwardRegisterDeat(string Id)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetUMInwardRegisterDeat(Id);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Outward counterpart of GetUMInwardRegisterDeat, taking the same kind of string Id.
        /// </summary>
        public DataTable GetUMOutwardRegisterDeat(string Id)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetUMOutwardRegisterDeat(Id);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// prefixText and type reach MFServiceRequestBL.GetSendertype as given, with no trimming or
        /// null checks in this class.
        /// </summary>
        public DataTable GetSendertype(string prefixText, string type)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetSendertype(prefixText, type);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// The whole inward DataTable is handed over in one call. The bool result is whatever
        /// MFServiceRequestBL.SaveInwardReg returns.
        /// </summary>
        public Boolean SaveInwardReg(DataTable dtInward)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.SaveInwardReg(dtInward);

            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Outward counterpart of SaveInwardReg: one DataTable in, the business layer's bool out.
        /// </summary>
        public Boolean SaveOutwardReg(DataTable dtOutward)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.SaveOutwardReg(dtOutward);

            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Forwards the string map to MFServiceRequestBL.UpdateServiceRequestStatus and returns its
        /// dictionary as is.
        /// </summary>
        public Dictionary<string, object> UpdateServiceRequestStatus(Dictionary<string, string> inputPara)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.UpdateServiceRequestStatus(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }


        /// <summary>
        /// Returns the reference code string that MFServiceRequestBL produces from Branch and
        /// RequType; no code is built in this class.
        /// </summary>
        public string GetAutoRefCode(string Branch, string RequType)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetAutoRefCode(Branch, RequType);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Pairs a string SLA id with an int document id. Both go through unchanged, and the
        /// resulting dictionary is returned as is.
        /// </summary>
        public Dictionary<string, object> GetServRequDoc(string ServRequSLAID, int DocuID)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetServRequDoc(ServRequSLAID, DocuID);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Saves request-type rows held in a DataTable and returns the business layer's bool.
        /// </summary>
        public Boolean SaveRequestType(DataTable RequTypeData)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.SaveRequestType(RequTypeData);

            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Saves request-document rows held in a DataTable and returns the business layer's bool.
        /// </summary>
        public Boolean SaveRequestDocument(DataTable RequDoc)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.SaveRequestDocument(RequDoc);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Takes no filter, so whatever table MFServiceRequestBL.GetBranchName returns is passed
        /// back whole.
        /// </summary>
        public DataTable GetBranchName()
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetBranchName();
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// The id is typed object, so no conversion happens here; the business layer receives
        /// RequTypeID exactly as passed.
        /// </summary>
        public Boolean DeleteRequType(object RequTypeID)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.DeleteRequType(RequTypeID);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// As with DeleteRequType, the object-typed DocuID is forwarded without conversion.
        /// </summary>
        public Boolean DeleteServRequDoc(object DocuID)
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.DeleteServRequDoc(DocuID);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }

        /// <summary>
        /// Parameterless lookup whose DataTable comes straight from
        /// MFServiceRequestBL.GetServRemarks.
        /// </summary>
        public DataTable GetServRemarks()
        {
            MFServiceRequestBL objMFServReqBL = null;
            try
            {
                objMFServReqBL = new MFServiceRequestBL(dataLibrary);
                return objMFServReqBL.GetServRemarks();
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFServReqBL = null;
            }
        }
    }
}
