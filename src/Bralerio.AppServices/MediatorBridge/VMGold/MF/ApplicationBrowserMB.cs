/*
 * Connects the brokerage bridge interface to the application browser business logic. Each read or
 * save builds a new AppplicationBrowserBL from the DataLib given at construction and returns its
 * result, so no business object state survives between calls. Exceptions from the business logic
 * reach the caller as thrown.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class ApplicationBrowserMB : IMFBrokerageBridge
    {
        /// <summary>
        /// Set once by the constructor and shared by every business object this bridge creates;
        /// whatever reference the caller supplied, null included, is passed on as is.
        /// </summary>
        DataLib dataLibrary = null;
        public ApplicationBrowserMB(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMFBrokerageBridge Members

        public DataTable GetData(object filterBy)
        {
            AppplicationBrowserBL appBrowser = null;
            try
            {
                appBrowser = new AppplicationBrowserBL(dataLibrary);
                return appBrowser.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                appBrowser = null;
            }
        }

        public bool SaveData(DataSet masterTable)
        {
            AppplicationBrowserBL appBrowser = null;
            try
            {
                appBrowser = new AppplicationBrowserBL(dataLibrary);
                // The whole DataSet goes to SaveDeta, and its boolean result is handed back
                // unchanged as the save outcome.
                return appBrowser.SaveDeta(masterTable);
            }
            catch
            {
                throw;
            }
            finally
            {
                appBrowser = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }
        #endregion
    }
}
