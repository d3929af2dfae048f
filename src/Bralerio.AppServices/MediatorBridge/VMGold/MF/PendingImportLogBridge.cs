/*
 * Connects pending import log saves and reads to PendingImportLogBL through IMiscellaneousBridge.
 * Each of the three methods creates its own PendingImportLogBL over the shared DataLib, forwards
 * its single argument and returns the result unchanged. Nothing is cached between calls, and
 * exceptions are rethrown with their stack trace intact.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class PendingImportLogBridge : IMiscellaneousBridge
    {

        #region Class Variables
        DataLib dataLibrary = null;
        #endregion

        #region Class Constructors
        public PendingImportLogBridge(DataLib dataLib) 
        {
            dataLibrary = dataLib;
        }

        #endregion
        /// <summary>
        /// Returns the bool from PendingImportLogBL.SaveData as is; masterTable is not inspected
        /// here.
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            PendingImportLogBL mfPendingImportLogBL = null;
            try
            {
                mfPendingImportLogBL = new PendingImportLogBL(dataLibrary);
                return mfPendingImportLogBL.SaveData(masterTable);
            }
            catch 
            {
                throw;
            }
            finally 
            {
                mfPendingImportLogBL = null;
            }
        }

        /// <summary>
        /// DataSet form of the read. GetData below returns a single table for the same kind of
        /// filter object.
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            PendingImportLogBL mfPendingImportLogBL = null;
            try 
            {
                mfPendingImportLogBL = new PendingImportLogBL(dataLibrary);
                return mfPendingImportLogBL.GetDetailData(filterBy);
            }
            catch 
            {
                throw;
            }
            finally 
            {
                mfPendingImportLogBL = null;
            }
        }

        /// <summary>
        /// Uses a separate PendingImportLogBL from any earlier GetDetailData or SaveData call,
        /// since none is kept in a field.
        /// </summary>
        public DataTable GetData(object filterBy)
        {

            PendingImportLogBL mfPendingImportLogBL = null;
            try
            {
                mfPendingImportLogBL = new PendingImportLogBL(dataLibrary);
                return mfPendingImportLogBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally 
            {
                mfPendingImportLogBL = null;
            }
        }
    }
}
