/*
 * Routes transaction browser saves and detail reads to TransactionsBrowserBL. SaveData(DataSet)
 * and GetDetailData each build a new business object on the stored DataLib, forward the argument
 * and return the result. SaveData(DataTable) returns false and GetData returns null, and neither
 * touches the business layer, so saving goes through the DataSet overload.
 */
#region Namespace Inclusions

using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;

#endregion
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region TransactionsBrowserBridge
    public class TransactionsBrowserBridge : IMiscellaneousBridgeExtended
    {
        #region Private Variables

        /// <summary>
        /// Set once in the constructor and shared by every business object this bridge creates.
        /// </summary>
        DataLib dataLibrary = null;
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructor i.e to initialize dataLib
        /// </summary>
        /// <param name="dataLib"></param>
        public TransactionsBrowserBridge(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region ITransactionsBrowserBridge Implementation

        public bool SaveData(DataSet detailData)
        {
            TransactionsBrowserBL transactionsBL = null;
            try
            {
                transactionsBL = new TransactionsBrowserBL(dataLibrary);
                // The DataSet reaches TransactionsBrowserBL.SaveData whole, and its boolean is
                // returned unchanged.
                return transactionsBL.SaveData(detailData);
            }
            catch
            {
                // Failures from construction or from the save reach the caller unchanged.
                throw;
            }
            finally
            {
                // Clearing the local does not affect the returned value.
                transactionsBL = null;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            return false;
        }

        public DataSet GetDetailData(object filterBy)
        {
            TransactionsBrowserBL transactionsBL = null;
            try
            {
                transactionsBL = new TransactionsBrowserBL(dataLibrary);
                // Returns the detail DataSet for the filter as the business layer builds it, null
                // included.
                return transactionsBL.GetDetailData(filterBy);
            }
            catch
            {
                // The same exception is rethrown after the finally block runs.
                throw;
            }
            finally
            {
                transactionsBL = null;
            }
        }
        #endregion 

        #region Implemented Methods that have no functionality
        /// <summary>
        /// This method has no business scenario for implementation
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return null;
        }
        #endregion
    }
    #endregion
}
