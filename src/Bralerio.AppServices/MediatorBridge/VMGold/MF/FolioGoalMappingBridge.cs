/*
 * Adapts the folio-to-goal mapping business logic to the IMiscellaneousDEBridge interface. Saving
 * a table, reading summary and detail data, and deleting a mapping each construct a new
 * FolioGoalMappingBL over the DataLib given at construction, call the matching method and return
 * its result. Every member delegates in this way, and none returns a fixed value. Exceptions from
 * the business logic propagate to the caller unchanged.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class FolioGoalMappingBridge: IMiscellaneousDEBridge
    {
        /// <summary>
        /// Data access shared by every FolioGoalMappingBL this bridge builds; it is set only in the
        /// constructor.
        /// </summary>
        DataLib dataLibrary = null;
        public FolioGoalMappingBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMiscellaneousBridge Members

        public bool SaveData(DataTable masterTable)
        {
            FolioGoalMappingBL folioGoalMappingBL = null;
            try
            {
                folioGoalMappingBL = new FolioGoalMappingBL(dataLibrary);
                return folioGoalMappingBL.SaveData(masterTable);
            }
            catch
            {
                throw;
            }
            finally
            {
                folioGoalMappingBL = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            FolioGoalMappingBL folioGoalMappingBL = null;
            try
            {
                folioGoalMappingBL = new FolioGoalMappingBL(dataLibrary);
                return folioGoalMappingBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                folioGoalMappingBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            FolioGoalMappingBL folioGoalMappingBL = null;
            try
            {
                folioGoalMappingBL = new FolioGoalMappingBL(dataLibrary);
                return folioGoalMappingBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                folioGoalMappingBL = null;
            }
        }
        #endregion

        #region IMFMasterExtended Members


        /// <summary>
        /// mappID is typed as object and is passed on without conversion, so its runtime type has
        /// to suit FolioGoalMappingBL.DeleteMaster; the boolean comes straight from that call.
        /// </summary>
        public bool DeleteMaster(object mappID)
        {
            FolioGoalMappingBL folioGoalMappingBL = null;
            try
            {
                folioGoalMappingBL = new FolioGoalMappingBL(dataLibrary);
                return folioGoalMappingBL.DeleteMaster(mappID);
            }
            catch
            {
                throw;
            }
            finally
            {
                folioGoalMappingBL = null;
            }
        }

        #endregion
    }
}
