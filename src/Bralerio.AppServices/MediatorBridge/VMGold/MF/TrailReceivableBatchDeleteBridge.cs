/*
 * Passes trail receivable batch data to TrailReceivableBatchDeleteBL through the
 * IMFBrokerageBridge members. SaveData and GetData each build a new business object on the stored
 * DataLib, forward their argument and return its result, so calls share the DataLib but nothing
 * else. GetDetailData returns null without contacting the business layer.
 */
#region Namesapces

using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

#endregion

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class TrailReceivableBatchDeleteBridge : IMFBrokerageBridge
    {
        #region Private Variables

        /// <summary>
        /// Set once in the constructor and shared by every business object this bridge creates.
        /// </summary>
        DataLib dataLibrary = null;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructor initializing dataLibrary
        /// </summary>
        /// <param name="dataLib">DataLib object</param>
        public TrailReceivableBatchDeleteBridge(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }

        #endregion

        #region ITrailReceivableBatchDelete Members

        public bool SaveData(DataSet masterData)
        {
            TrailReceivableBatchDeleteBL trailReceivableBatchDeleteBL = null;
            try
            {
                trailReceivableBatchDeleteBL = new TrailReceivableBatchDeleteBL(dataLibrary);
                // The DataSet is passed whole to the business object's SaveData; what it removes
                // or writes is decided there.
                return trailReceivableBatchDeleteBL.SaveData(masterData);
            }
            catch
            {
                // Failures from construction or from the save reach the caller unchanged.
                throw;
            }
            finally
            {
                trailReceivableBatchDeleteBL = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }

        public DataTable GetData(object filterBy)
        {
            TrailReceivableBatchDeleteBL trailReceivableBatchDeleteBL = null;
            try
            {
                trailReceivableBatchDeleteBL = new TrailReceivableBatchDeleteBL(dataLibrary);
                // A new business object per call, so a lookup shares no business object with an
                // earlier save on the same bridge.
                return trailReceivableBatchDeleteBL.GetData(filterBy);
            }
            catch
            {
                // Rethrows unchanged while the finally block still clears the local.
                throw;
            }
            finally
            {
                trailReceivableBatchDeleteBL = null;
            }
        }
        #endregion
    }
}
