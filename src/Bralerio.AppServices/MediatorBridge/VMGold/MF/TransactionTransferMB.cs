/*
 * Forwards transaction transfer saves and detail reads to TransactionTransferBL, implementing
 * IMiscellaneousBridge directly. SaveData takes a DataTable and GetDetailData a filter; each
 * builds a new business object on the stored DataLib and returns its result. GetData returns null
 * without contacting the business layer.
 */
#region Namespace Inclusions

using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;

#endregion
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region TransactionTransferMB
    public class TransactionTransferMB : IMiscellaneousBridge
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
        public TransactionTransferMB(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region ITransactionTransferMB Implementation
        

        public bool SaveData(DataTable masterTable)
        {
            TransactionTransferBL transactionTransferBL = null;
            try
            {
                transactionTransferBL = new TransactionTransferBL(dataLibrary);
                // The DataTable goes to TransactionTransferBL.SaveData as given, and its boolean
                // comes back unchanged.
                return transactionTransferBL.SaveData(masterTable);
            }
            catch
            {
                // Failures from construction or from the save reach the caller unchanged.
                throw;
            }
            finally
            {
                // Clearing the local does not affect the result or an exception already leaving.
                transactionTransferBL = null;
            }
        }

        #endregion

        #region ITransactionTransferMB Implementation

        public DataSet GetDetailData(object filterBy)
        {
            TransactionTransferBL transactionTransferBL = null;
            try
            {
                transactionTransferBL = new TransactionTransferBL(dataLibrary);
                // A new business object per call, so a read shares no business object with an
                // earlier save on the same bridge.
                return transactionTransferBL.GetDetailData(filterBy);
            }
            catch
            {
                // The same exception is rethrown after the finally block runs.
                throw;
            }
            finally
            {
                transactionTransferBL = null;
            }
        }

        #endregion

        #region ITransactionTransferMB Unimplemented Methods
        public DataTable GetData(object filterBy)
        {
            return null;
        }
        #endregion
    }
    #endregion
}
