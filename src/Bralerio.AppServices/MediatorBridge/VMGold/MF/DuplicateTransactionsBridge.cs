/*
 * Exposes duplicate transaction handling through the extended miscellaneous bridge. The DataSet
 * save, the summary read and the detail read each create a fresh DuplicateTransactionsBL over the
 * DataLib supplied at construction and return its result. No business object outlives a call, so
 * separate calls share nothing but the data library.
 */
using System;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class DuplicateTransactionsBridge : IMiscellaneousBridgeExtended
    {
        /// <summary>
        /// Assigned once in the constructor and read by every method that builds a business object.
        /// </summary>
        DataLib dataLibrary = null;
        public DuplicateTransactionsBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #region IMiscellaneousBridgeExtended & IMiscellaneousBridge Members

        public bool SaveData(DataSet detailData)
        {
            DuplicateTransactionsBL duplicateTransactionsBL = null;
            try
            {
                duplicateTransactionsBL = new DuplicateTransactionsBL(dataLibrary);
                return duplicateTransactionsBL.SaveData(detailData);
            }
            catch (System.Exception )
            {
                // Catching System.Exception and rethrowing with a bare throw keeps the original
                // exception object and stack trace, so callers see the business logic's failure as
                // it was raised.
                throw;
            }
            finally
            {
                duplicateTransactionsBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            DuplicateTransactionsBL duplicateTransactionsBL = null;
            try
            {
                duplicateTransactionsBL = new DuplicateTransactionsBL(dataLibrary);
                return duplicateTransactionsBL.GetData(filterBy);
            }
            catch (System.Exception )
            {
                throw;
            }
            finally
            {
                duplicateTransactionsBL = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            DuplicateTransactionsBL duplicateTransactionsBL = null;
            try
            {
                duplicateTransactionsBL = new DuplicateTransactionsBL(dataLibrary);
                // The DataSet from the business logic is returned as is, without copying or
                // filtering here.
                return duplicateTransactionsBL.GetDetailData(filterBy);
            }
            catch (System.Exception )
            {
                throw;
            }
            finally
            {
                duplicateTransactionsBL = null;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            throw new Bralerio.AppServices.Exception.Exception("The method or operation is not implemented.");
        }
 	 #endregion
    }
}
