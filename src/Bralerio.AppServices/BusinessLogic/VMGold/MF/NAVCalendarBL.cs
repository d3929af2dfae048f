using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// NAV calendar of a scheme: every day of a range with its NAV, holidays and weekends marked
    /// </summary>
    public class NAVCalendarBL
    {
        DataLib dataLibrary = null;

        public NAVCalendarBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Each day from FromDate to ToDate with the NAV of SchemeID (NULL where none), IsHoliday and IsWeekend
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(Calendar + " ORDER BY NAVDate", filterBy as IDictionary);
        }

        /// <summary>
        /// The calendar and the working days (neither weekend nor holiday) that miss a NAV
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(Calendar + " ORDER BY NAVDate; " + Calendar
                + " WHERE NAV IS NULL AND IsHoliday = 0 AND IsWeekend = 0 ORDER BY NAVDate", filterBy as IDictionary);
        }

        const string Calendar = @"WITH RECURSIVE Days(NAVDate) AS (SELECT date(@FromDate)
                UNION ALL SELECT date(NAVDate, '+1 day') FROM Days WHERE NAVDate < date(@ToDate))
            SELECT * FROM (SELECT d.NAVDate, n.NAV, EXISTS (SELECT 1 FROM Holiday h WHERE h.HolidayDate = d.NAVDate) AS IsHoliday,
                strftime('%w', d.NAVDate) IN ('0', '6') AS IsWeekend
                FROM Days d LEFT JOIN NAV n ON n.SchemeID = @SchemeID AND n.NAVDate = d.NAVDate)";
    }
}
