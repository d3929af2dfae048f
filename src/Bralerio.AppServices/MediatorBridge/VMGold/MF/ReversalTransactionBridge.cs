/*
 * Passes reversal transaction reads and saves to ReversalTransactionsBL. GetDetailData and
 * SaveData(DataTable) each construct a new business object with the stored DataLib, forward their
 * argument and return the result. A read and a later save on the same bridge therefore share only
 * the DataLib, not a business object.
 */
#region Namesapces

using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;

#endregion

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class ReversalTransactionBridge : IMiscellaneousBridgeExtended
    {
        #region Private Variables
        //To handle DataBase related operations
        DataLib dataLibrary = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor : To create instances of DataLib
        /// </summary>
        /// <param name="dataLib">object of Data Library</param>
        public ReversalTransactionBridge(DataLib dataLib)
        {
            // Stored without checks; both working members build their business object from it.
            this.dataLibrary = dataLib;
        }
        #endregion


        #region IMiscellaneousBridgeExtended Members

        public DataTable GetData(object filterBy)
        {
            throw new System.NotImplementedException();
        }

        public DataSet GetDetailData(object filterBy)
        {
            ReversalTransactionsBL reversalTransactionsBL = null;

            try
            {
                // A fresh instance is created per call, so nothing from an earlier save is held
                // here for this read.
                reversalTransactionsBL = new ReversalTransactionsBL(dataLibrary);
                return reversalTransactionsBL.GetDetailData(filterBy);
            }
            catch (System.Exception)
            {

                // The same exception leaves unchanged, after the finally block has run.
                throw;
            }
            finally
            {
                reversalTransactionsBL = null;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            ReversalTransactionsBL reversalTransactionsBL = null;

            try
            {
                reversalTransactionsBL = new ReversalTransactionsBL(dataLibrary);
                // The boolean comes straight from ReversalTransactionsBL.SaveData; this bridge
                // does not alter it.
                return reversalTransactionsBL.SaveData(masterTable);
            }
            catch {

                // Any failure from construction or from the save is rethrown as is; the finally
                // block still runs while it propagates.
                throw;
            }
            finally
            {
                // Only the local reference is cleared; the result or the exception already on its
                // way out is not affected.
                reversalTransactionsBL = null;
            }
        }

        public bool SaveData(DataSet detailData)
        {
            throw new System.NotImplementedException();
        }

        #endregion

       
    }
}
