/*
 * Passes trail receivable batch data to TrailReceivableBatchUpdateBL through the
 * IMFBrokerageBridge members. SaveData, GetDetailData and GetData each create a new business
 * object on the stored DataLib, forward their single argument and return the result unchanged. The
 * three calls share the DataLib but no business object, so a save and a following read are
 * independent at this level.
 */
#region Namesapces

using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

#endregion

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class TrailReceivableBatchUpdateBridge : IMFBrokerageBridge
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
        public TrailReceivableBatchUpdateBridge(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }

        #endregion

        #region ITrailReceivableBatchUpdate Members

        public bool SaveData(DataSet masterData)
        {
            TrailReceivableBatchUpdateBL trailReceivableBatchUpdateBL = null;
            try
            {
                trailReceivableBatchUpdateBL = new TrailReceivableBatchUpdateBL(dataLibrary);
                // The DataSet in masterData reaches the business layer whole, and its boolean is
                // returned as is.
                return trailReceivableBatchUpdateBL.SaveData(masterData);
            }
            catch
            {
                // Failures from construction or from the save reach the caller unchanged.
                throw;
            }
            finally
            {
                trailReceivableBatchUpdateBL = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            TrailReceivableBatchUpdateBL trailReceivableBatchUpdateBL = null;
            try
            {
                trailReceivableBatchUpdateBL = new TrailReceivableBatchUpdateBL(dataLibrary);
                // Returns the detail DataSet that the business layer builds from the filter,
                // including null if that is what it gives back.
                return trailReceivableBatchUpdateBL.GetDetailData(filterBy);
            }
            catch
            {
                // The same exception is rethrown after the finally block runs.
                throw;
            }
            finally
            {
                trailReceivableBatchUpdateBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            TrailReceivableBatchUpdateBL trailReceivableBatchUpdateBL = null;
            try
            {
                trailReceivableBatchUpdateBL = new TrailReceivableBatchUpdateBL(dataLibrary);
                // Same pattern as GetDetailData, but it returns a single DataTable from
                // TrailReceivableBatchUpdateBL.GetData.
                return trailReceivableBatchUpdateBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clearing the local after the call does not affect the returned table.
                trailReceivableBatchUpdateBL = null;
            }
        }

        #endregion
    }
}
