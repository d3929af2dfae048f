/*
 * Passes trail payable batch data to TrailPayableBatchUpdateBL. SaveData(DataSet), GetDetailData
 * and GetData each build a new business object on the stored DataLib, forward their argument and
 * return the result. SaveData(DataTable) is implemented explicitly for IMiscellaneousBridge and
 * returns false.
 */
#region Namespace Inclusions

using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;

#endregion
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region TrailPayableBatchUpdateMB
    public class TrailPayableBatchUpdateMB : IMiscellaneousBridgeExtended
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
        public TrailPayableBatchUpdateMB(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region ITrailPayableUpdateMB Implementation

        public bool SaveData(DataSet masterTable)
        {
            // The local has the same name as its type. C# resolves the name to the type in the
            // constructor call and to the variable where it is used as a value, so both lines
            // below compile as intended.
            TrailPayableBatchUpdateBL TrailPayableBatchUpdateBL = null;
            try
            {
                TrailPayableBatchUpdateBL = new TrailPayableBatchUpdateBL(dataLibrary);
                // The DataSet in masterTable goes to the business layer whole, and its boolean
                // comes back unchanged.
                return TrailPayableBatchUpdateBL.SaveData(masterTable);
            }
            catch
            {
                // Failures from construction or from the save reach the caller unchanged.
                throw;
            }
            finally
            {
                TrailPayableBatchUpdateBL = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            TrailPayableBatchUpdateBL TrailPayableBatchUpdateBL = null;
            try
            {
                TrailPayableBatchUpdateBL = new TrailPayableBatchUpdateBL(dataLibrary);
                // Returns the detail DataSet for the filter exactly as the business layer builds
                // it.
                return TrailPayableBatchUpdateBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                TrailPayableBatchUpdateBL = null;
            }
        }

        #endregion

        #region ITrailPayableUpdateMB Implementation

        public DataTable GetData(object filterBy)
        {
            TrailPayableBatchUpdateBL TrailPayableBatchUpdateBL = null;
            try
            {
                TrailPayableBatchUpdateBL = new TrailPayableBatchUpdateBL(dataLibrary);
                // Same pattern, but it returns a single DataTable from
                // TrailPayableBatchUpdateBL.GetData.
                return TrailPayableBatchUpdateBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                TrailPayableBatchUpdateBL = null;
            }
        }

        /// <summary>
        /// Explicit implementation of the IMiscellaneousBridge member that
        /// IMiscellaneousBridgeExtended brings in; callers holding the class type see only the
        /// DataSet overload.
        /// </summary>
        bool IMiscellaneousBridge.SaveData(DataTable masterTable)
        {
            return false;
        }
        #endregion
    }
    #endregion
}
