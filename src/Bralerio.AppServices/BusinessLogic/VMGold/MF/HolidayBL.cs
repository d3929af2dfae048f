using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Holiday master
    /// </summary>
    public class HolidayBL
    {
        DataLib dataLibrary = null;

        public HolidayBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Holidays of a Year, or from FromDate to ToDate, in date order
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT HolidayID, HolidayDate, Description FROM Holiday
                WHERE (@Year IS NULL OR strftime('%Y', HolidayDate) = CAST(@Year AS TEXT))
                AND (@FromDate IS NULL OR HolidayDate >= @FromDate) AND (@ToDate IS NULL OR HolidayDate <= @ToDate)
                ORDER BY HolidayDate", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores added, changed and deleted holidays
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.SaveTable(masterTable, "Holiday");
            return true;
        }
    }
}
