/*
 * Forwards SIP reconciliation lookups to ReconcileSIPBL. GetDetailData is the working member: it
 * builds a business object on the stored DataLib for each call, hands it the filter and returns
 * the DataSet it produces.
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
    public class ReconcileSIPBridge : IMiscellaneousBridgeExtended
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
        public ReconcileSIPBridge(DataLib dataLib)
        {
            // Every later GetDetailData call builds its business object from this DataLib, which
            // is stored without checks.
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
            ReconcileSIPBL reconcileSIPBL = null;

            try
            {
                // The bridge does not inspect the filter; it reaches ReconcileSIPBL exactly as
                // given.
                reconcileSIPBL = new ReconcileSIPBL(dataLibrary);
                return reconcileSIPBL.GetDetailData(filterBy);
            }
            catch (System.Exception)
            {

                // catch (System.Exception) followed by a bare throw rethrows the same exception,
                // so callers see the business layer's failure as it was raised.
                throw;
            }
            finally
            {
                // Clearing the local happens after the return value is fixed and does not alter
                // it.
                reconcileSIPBL = null;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            throw new System.NotImplementedException();
        }

        public bool SaveData(DataSet detailData)
        {
            throw new System.NotImplementedException();
        }

        #endregion

       
    }
}
