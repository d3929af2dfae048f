/*
 * NAV history bridge for IMiscellaneousBridgeMI, backed by NAVHistoryBLMI. GetDetailData(object)
 * calls CreateBLInstance, which creates the business object once and caches it, then forwards the
 * filter. Application exceptions are rethrown, and SystemExceptions are wrapped with a message
 * that names the failing method. Every other member returns false or null.
 */
using System;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.Exception;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class NAVHistoryBridgeMI : IMiscellaneousBridgeMI
    {

        #region Class Variables

        /// <summary>
        /// Lazily created and reused across calls. It stays null until the first GetDetailData.
        /// </summary>
        NAVHistoryBLMI navHistoryBL = null;
        DataLib dataLibrary = null;

        #endregion

        #region Class Constructor

        /// <summary>
        /// Leaves dataLibrary null, so a later GetDetailData hands null to the NAVHistoryBLMI
        /// constructor.
        /// </summary>
        public NAVHistoryBridgeMI()
        {
        }

        public NAVHistoryBridgeMI(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #endregion

        #region IBridge Members

        /// <summary>
        /// CreateBLInstance must run first because the business-object field starts null.
        /// </summary>
        public System.Data.DataSet GetDetailData(object filterBy)
        {
            try
            {
                CreateBLInstance();
                return navHistoryBL.GetDetailData(filterBy);

            }
            catch (Bralerio.AppServices.Exception.Exception ex)
            {
                throw ex;
            }

            catch (SystemException sex)
            {
                // The method name and sex.Message are concatenated directly. A message of
                // "Timeout" becomes "...GetDetailData()Timeout", with the original exception kept
                // as the inner exception.
                throw new Bralerio.AppServices.Exception.Exception(
                    "SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.NAVHistoryBridge.GetDetailData()" + sex.Message, sex);
            }
        }

        /// <summary>
        /// Creates the business object only when the field is null. If the constructor throws, the
        /// field stays null and the next call tries again.
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                if (navHistoryBL == null)
                {
                    navHistoryBL = new NAVHistoryBLMI(dataLibrary);
                }
			}
            catch (Bralerio.AppServices.Exception.Exception ex)
            {
                throw ex;
            }

            catch (SystemException sex)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.NAVHistoryBridge.CreateBLInstance()" + sex.Message, sex);
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            return false;
        }

         public bool SaveData(System.Data.DataSet detailData)
        {
            return false;
        }

        public DataTable GetData(object filterBy)
        {
            return null;
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IMiscellaneousBridgeMI reference. It
        /// returns null whatever parameters it gets.
        /// </summary>
        DataTable IMiscellaneousBridgeMI.GetDetailData(ProcessParameters processParameters)
        {
            return null;
        }


        #endregion

    }
}
