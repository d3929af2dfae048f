/*
 * Forwards SIP browsing queries to SIPBrowserBL. GetDetailData builds a business object on the
 * stored DataLib for each call, passes the filter on and returns the resulting DataSet.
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
    public class SIPBrowserBridge : IMiscellaneousBridgeExtended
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
        public SIPBrowserBridge(DataLib dataLib)
        {
            // This is the only state the bridge holds; each GetDetailData call reuses it for a new
            // SIPBrowserBL.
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
            SIPBrowserBL sipBrowserBL = null;

            try
            {
                // A new business object per query, so no cached results from a previous call are
                // reused.
                sipBrowserBL = new SIPBrowserBL(dataLibrary);
                return sipBrowserBL.GetDetailData(filterBy);
            }
            catch (System.Exception)
            {

                // The caught exception is rethrown unchanged, so the business layer's failure
                // reaches the caller as raised.
                throw;
            }
            finally
            {
                // Runs after the DataSet is handed back and leaves it unchanged.
                sipBrowserBL = null;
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
