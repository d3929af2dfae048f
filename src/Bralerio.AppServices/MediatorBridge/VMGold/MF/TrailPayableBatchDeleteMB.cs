/*
 * Forwards trail payable detail tables and filters to TrailPayableBatchDeleteBL. The public
 * DataTable SaveData and GetData each build a new business object on the stored DataLib and return
 * its result. The DataSet save is an explicit interface member that returns false, and
 * GetDetailData returns null.
 */
#region Namespace Inclusions

using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;

#endregion
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region TrailPayableBatchDeleteMB
    public class TrailPayableBatchDeleteMB : IMiscellaneousBridgeExtended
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
        public TrailPayableBatchDeleteMB(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region ITrailPayableDeleteMB Implementation

        public bool SaveData(System.Data.DataTable trailPayableDetailTable)
        {
            TrailPayableBatchDeleteBL trailPayableBatchDeleteBL = null;
            try
            {
                trailPayableBatchDeleteBL = new TrailPayableBatchDeleteBL(dataLibrary);
                // The table goes to the business object's SaveData as given; what it changes in
                // storage is decided there.
                return trailPayableBatchDeleteBL.SaveData(trailPayableDetailTable);
            }
            catch
            {
                // Failures from construction or from the save reach the caller unchanged.
                throw;
            }
            finally
            {
                trailPayableBatchDeleteBL = null;
            }
        }

        #endregion

        #region IMiscellaneousBridgeExtended Implementation

        public DataTable GetData(object filterBy)
        {
            TrailPayableBatchDeleteBL trailPayableBatchDeleteBL = null;
            try
            {
                trailPayableBatchDeleteBL = new TrailPayableBatchDeleteBL(dataLibrary);
                // A new business object per call, so a lookup shares no business object with an
                // earlier save.
                return trailPayableBatchDeleteBL.GetData(filterBy);
            }
            catch
            {
                // Rethrows unchanged after the finally block runs.
                throw;
            }
            finally
            {
                trailPayableBatchDeleteBL = null;
            }
        }

        /// <summary>
        /// Because this is an explicit implementation, a caller holding the class type sees only
        /// the DataTable overload of SaveData.
        /// </summary>
        bool IMiscellaneousBridgeExtended.SaveData(DataSet detailData)
        {
            return false;
        }

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }
        #endregion
    }
    #endregion
}
