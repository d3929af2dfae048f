/*
 * NAV calendar bridge for the IMiscellaneousBridgeMI contract, backed by NAVCalendarBLMI rather
 * than NAVCalendarBL. The two reads create a new business object per call and forward the filter
 * object. Both SaveData overloads and the ProcessParameters overload of GetDetailData return fixed
 * values without touching the business layer.
 */
using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class NAVCalendarMBMI : IMiscellaneousBridgeMI
    {

        #region Class Variables
        DataLib dataLibrary = null;
        #endregion

        #region Class Constructors
        public NAVCalendarMBMI(DataLib dataLib) 
        {
            dataLibrary = dataLib;
        }

        #endregion
        /// <summary>
        /// Returns true for a DataTable, while the DataSet overload below returns false. Callers
        /// that pick an overload by argument type therefore get opposite answers.
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            return true;
        }

        /// <summary>
        /// Uses a new NAVCalendarBLMI for each read, so nothing is cached between calls.
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            NAVCalendarBLMI mfNAVCalBL = null;
            try
            {
                mfNAVCalBL = new NAVCalendarBLMI(dataLibrary);
                return mfNAVCalBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally 
            {
                mfNAVCalBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {

            NAVCalendarBLMI mfNAVCalBL = null;
            try
            {
                mfNAVCalBL = new NAVCalendarBLMI(dataLibrary);
                return mfNAVCalBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally 
            {
                mfNAVCalBL = null;
            }
        }

        /// <summary>
        /// Returns false whatever masterData holds.
        /// </summary>
        public Boolean SaveData(DataSet masterData)
        {
            return false;
        }



        /// <summary>
        /// An argument whose static type is ProcessParameters binds to this overload, not to
        /// GetDetailData(object). Such a call gets a null table back.
        /// </summary>
        public DataTable GetDetailData(Shared.Report.ProcessParameters processParameters)
        {
            return null;
        }
    }
}
