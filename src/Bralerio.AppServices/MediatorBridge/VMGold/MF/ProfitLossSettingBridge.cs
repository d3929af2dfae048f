/*
 * Passes profit and loss setting reads and saves to ProfitLossSettingBL. SaveData(DataSet) and
 * GetDetailData each build a fresh business object on the stored DataLib, forward their argument
 * and return the result, so no business object carries over from one call to the next. The
 * DataTable save returns false and GetData returns null, and neither touches the business layer.
 */
#region Namesapce Inclusions

using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;

#endregion

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class ProfitLossSettingBridge : IMiscellaneousBridgeExtended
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
        public ProfitLossSettingBridge(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region IMiscellaneousBridgeExtended Members 

        public bool SaveData(DataSet masterTable)
        {
            ProfitLossSettingBL profitLossSettingBL = null;
            try
            {
                 // A new instance per call means each save works only from the DataSet passed in
                 // now.
                 profitLossSettingBL = new ProfitLossSettingBL(dataLibrary);
                 return profitLossSettingBL.SaveData(masterTable);
            }
            catch
            {
                // Failures from construction or from the save propagate unchanged; this catch adds
                // no handling.
                throw;
            }
            finally
            {
                 // This runs after the return value has been computed, so it does not change what
                 // the caller receives.
                 profitLossSettingBL = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            ProfitLossSettingBL profitLossSettingBL = null;
            try
            {
                 profitLossSettingBL = new ProfitLossSettingBL(dataLibrary);
                 return profitLossSettingBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                 // As in SaveData, clearing the local leaves the returned DataSet or the
                 // propagating exception untouched.
                 profitLossSettingBL = null;
            }
        }

        #endregion

        #region IMiscellaneousBridge Members

        /// <summary>
        /// Not implementing required method
        /// </summary>
        public bool SaveData(System.Data.DataTable masterTable)
        {
            return false;
        }

        /// <summary>
        /// Not implementing required method
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return null;
        }

        #endregion
    }
}
