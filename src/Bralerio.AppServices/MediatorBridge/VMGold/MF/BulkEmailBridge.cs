/*
 * Serves the bulk email detail read through the miscellaneous bridge interface by creating a
 * BulkEmailBL over the stored DataLib for each call and returning the DataSet it produces.
 */
using System;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class BulkEmailBridge : IMiscellaneousBridge
    {
        DataLib dataLibrary = null;
        public BulkEmailBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMiscellaneousBridge Members

        public DataTable GetData(object filterBy)
        {
            throw new Bralerio.AppServices.Exception.Exception("The method or operation is not implemented.");
        }

        public bool SaveData(DataTable masterTable)
        {
            throw new Bralerio.AppServices.Exception.Exception("The method or operation is not implemented.");
        }

        public DataSet GetDetailData(object filterBy)
        {
            BulkEmailBL bulkEmailBL = null;
            try
            {
                bulkEmailBL = new BulkEmailBL(dataLibrary);
                // Because a new business object is built on every call, no cached state carries
                // over from earlier reads; any exception it raises is rethrown with its original
                // stack trace.
                return bulkEmailBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                bulkEmailBL = null;
            }
        }

        #endregion
    }
}
