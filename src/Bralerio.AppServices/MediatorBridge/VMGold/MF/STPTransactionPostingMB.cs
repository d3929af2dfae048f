/*
 * Connects STP transaction posting to STPTransactionPostingBL. Detail reads go through
 * GetDetailData and postings through SaveData(DataSet). Both build a new business object on the
 * stored DataLib, forward the argument and return the result. SaveData(DataTable) returns false
 * and GetData returns null without involving the business layer, so posting goes through the
 * DataSet overload.
 */
#region Namespace Inclusions

using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;

#endregion
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region STPTransactionPostingMB
    public class STPTransactionPostingMB : IMiscellaneousBridgeExtended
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
        public STPTransactionPostingMB(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region ISTPMaintenanceBridge Implementation

        public bool SaveData(System.Data.DataSet detailData)
        {
            STPTransactionPostingBL stpTransactionPostingBL = null;
            try
            {
                // A new business object per save, so the posting depends only on the DataSet given
                // here.
                stpTransactionPostingBL = new STPTransactionPostingBL(dataLibrary);
                return stpTransactionPostingBL.SaveData(detailData);
            }
            catch
            {
                // Errors from construction or from the posting reach the caller unchanged.
                throw;
            }
            finally
            {
                // Clearing the local does not affect the boolean already being returned.
                stpTransactionPostingBL = null;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            return false;
        }

        #endregion

        #region IMiscellaneousBridgeExtended Implementation

        public DataSet GetDetailData(object filterBy)
        {
            STPTransactionPostingBL stpTransactionPostingBL = null;
            try
            {
                stpTransactionPostingBL = new STPTransactionPostingBL(dataLibrary);
                // Whatever the business layer returns, including null, reaches the caller
                // unchanged.
                return stpTransactionPostingBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs after the result is fixed, so the caller's DataSet is unaffected.
                stpTransactionPostingBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            return null;
        }
        #endregion
    }
    #endregion
}
