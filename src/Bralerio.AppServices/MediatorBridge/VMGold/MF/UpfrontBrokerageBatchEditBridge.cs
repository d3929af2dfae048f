/*
 * Passes upfront brokerage batch edits to UpfrontBrokerageBatchEditBL through the
 * IMFBrokerageBridge members. SaveData, GetDetailData and GetData each create a new business
 * object on the stored DataLib, forward their single argument and return the result unchanged. The
 * three calls share the DataLib but no business object or cached data.
 */
#region Namesapces

using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

#endregion

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class UpfrontBrokerageBatchEditBridge : IMFBrokerageBridge 
    {
        #region Private Variables

        /// <summary>
        /// Set once in the constructor and used by every business object created below.
        /// </summary>
        DataLib dataLibrary = null;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructor initializing dataLibrary
        /// </summary>
        /// <param name="dataLib">DataLib object</param>
        public UpfrontBrokerageBatchEditBridge(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }

        #endregion

        #region IMFBrokerageBridge Members

        public bool SaveData(DataSet masterTable)
        {
            UpfrontBrokerageBatchEditBL upfrontBrokerageBatchEditBL = null;
            try
            {
                upfrontBrokerageBatchEditBL = new UpfrontBrokerageBatchEditBL(dataLibrary);
                // The DataSet in masterTable reaches the business layer whole, and its boolean is
                // returned as is.
                return upfrontBrokerageBatchEditBL.SaveData(masterTable);
            }
            catch
            {
                // Failures from construction or from the save reach the caller unchanged.
                throw;
            }
            finally
            {
                // Clearing the local after the call does not affect the result or a propagating
                // exception.
                upfrontBrokerageBatchEditBL = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            UpfrontBrokerageBatchEditBL upfrontBrokerageBatchEditBL = null;
            try
            {
                upfrontBrokerageBatchEditBL = new UpfrontBrokerageBatchEditBL(dataLibrary);
                // Returns the detail DataSet that the business layer builds from the filter,
                // including null if that is what it gives back.
                return upfrontBrokerageBatchEditBL.GetDetailData(filterBy);
            }
            catch
            {
                // The same exception is rethrown after the finally block runs.
                throw;
            }
            finally
            {
                upfrontBrokerageBatchEditBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            UpfrontBrokerageBatchEditBL upfrontBrokerageBatchEditBL = null;
            try
            {
                upfrontBrokerageBatchEditBL = new UpfrontBrokerageBatchEditBL(dataLibrary);
                // Same pattern as GetDetailData, but it returns a single DataTable from
                // UpfrontBrokerageBatchEditBL.GetData.
                return upfrontBrokerageBatchEditBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clearing the local after the call does not affect the returned table.
                upfrontBrokerageBatchEditBL = null;
            }
        }

        #endregion
    }
}
