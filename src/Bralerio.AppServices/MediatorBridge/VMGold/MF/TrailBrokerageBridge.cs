/*
 * Passes trail brokerage reads and saves to TrailBrokerageBL through the IMFBrokerageBridge
 * members. SaveData, GetDetailData and GetData each create a new business object on the stored
 * DataLib, forward their single argument and return the result. The three calls share the DataLib
 * but no business object or cached data.
 */
#region Namesapces

using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

#endregion

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class TrailBrokerageBridge : IMFBrokerageBridge 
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
        public TrailBrokerageBridge(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }

        #endregion

        #region IMFBrokerageBridge Members

        public bool SaveData(DataSet masterTable)
        {
            TrailBrokerageBL trailBrokerageBL = null;
            try
            {
                trailBrokerageBL = new TrailBrokerageBL(dataLibrary);
                // The DataSet in masterTable is passed whole to TrailBrokerageBL.SaveData, and its
                // boolean is returned as is.
                return trailBrokerageBL.SaveData(masterTable);
            }
            catch
            {
                // Failures from construction or from the save reach the caller unchanged.
                throw;
            }
            finally
            {
                trailBrokerageBL = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            TrailBrokerageBL trailBrokerageBL = null;
            try
            {
                trailBrokerageBL = new TrailBrokerageBL(dataLibrary);
                // Returns the detail DataSet that the business layer builds from the filter,
                // without changing it.
                return trailBrokerageBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                trailBrokerageBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            TrailBrokerageBL trailBrokerageBL = null;
            try
            {
                trailBrokerageBL = new TrailBrokerageBL(dataLibrary);
                // Same pattern as GetDetailData, but it returns a single DataTable from
                // TrailBrokerageBL.GetData.
                return trailBrokerageBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clearing the local after the call does not affect the returned table.
                trailBrokerageBL = null;
            }
        }

        #endregion
    }
}
