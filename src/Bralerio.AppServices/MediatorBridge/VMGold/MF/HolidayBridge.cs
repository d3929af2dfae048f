/*
 * Connects holiday maintenance to HolidayBL. Saves and reads each create a new business object
 * over the DataLib supplied at construction and return its result, with exceptions propagating to
 * the caller unchanged.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class HolidayBridge: IMiscellaneousBridge
    {
        /// <summary>
        /// Held for the bridge's lifetime and handed to each HolidayBL it creates.
        /// </summary>
        DataLib dataLibrary = null;
        public HolidayBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #region IMiscellaneousBridge Members

        public bool SaveData(DataTable masterTable)
        {
            HolidayBL holidayBL = null;
            try
            {
                holidayBL = new HolidayBL(dataLibrary);
                // The DataTable is passed over without changes, and the boolean from HolidayBL is
                // the save result.
                return holidayBL.SaveData(masterTable);
            }
            catch
            {
                throw;
            }
            finally
            {
                holidayBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            HolidayBL holidayBL = null;
            try
            {
                holidayBL = new HolidayBL(dataLibrary);
                return holidayBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                holidayBL = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }
        #endregion
    }
}
