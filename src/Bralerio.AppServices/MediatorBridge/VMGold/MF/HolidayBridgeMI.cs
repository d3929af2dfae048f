/*
 * Offers the same holiday save and read as HolidayBridge, but under IMiscellaneousBridgeMI. Both
 * operations build a new HolidayBL per call over the stored DataLib instead of caching one, and
 * return its results unchanged.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.Report;
using Bralerio.Shared.DataAccess;
   
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class HolidayBridgeMI : IMiscellaneousBridgeMI
    {
        DataLib dataLibrary = null;

        #region Constructor
        public HolidayBridgeMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #endregion
        #region IMiscellaneousBridgeMI Members

        public bool SaveData(DataTable masterTable)
        {
            HolidayBL holidayBL = null;
            try
            {
                holidayBL = new HolidayBL(dataLibrary);
                // The DataTable overload is the save that reaches HolidayBL; a DataSet argument
                // resolves to the other SaveData overload at compile time.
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
                // filterBy is forwarded untouched to HolidayBL.GetData, which supplies the
                // returned table.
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

        public bool SaveData(DataSet masterData)
        {
            return false;
        }

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }

        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            return null;
        }

        #endregion
    }
}
