/*
 * Serves NAV comparison data through IMiscellaneousBridgeMI, and only GetDetailData(object)
 * reaches the business layer. That call first runs CreateBLInstance, which builds one
 * NAVComparisonBLMI on first use and keeps it in a field for later calls, then forwards the
 * filter. Application exceptions are rethrown. Any SystemException is wrapped in the application
 * Exception type with a message naming the method. The remaining members return null or false.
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
    public class NAVComparisonBridgeMI : IMiscellaneousBridgeMI
    {
        #region Class Variables

        /// <summary>
        /// Created lazily by CreateBLInstance and reused for the life of the bridge. It stays null
        /// until the first GetDetailData call.
        /// </summary>
        NAVComparisonBLMI navComparisonBL = null;
        DataLib dataLibrary = null;

        #endregion

        #region Class Constructor
        public NAVComparisonBridgeMI(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #endregion

        #region IBridge Members

        /// <summary>
        /// An exception that is neither the application Exception type nor a SystemException passes
        /// out of this method unwrapped.
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            try
            {
                CreateBLInstance();
                return navComparisonBL.GetDetailData(filterBy);

            }
            catch(Bralerio.AppServices.Exception.Exception ex)
            {
                throw ex;
            }

            catch (SystemException sex)
            {
                // The method name and the original message are joined with no separator. For
                // example, if sex.Message is "Timeout", the wrapped message ends in
                // "GetDetailData()Timeout". The original exception is kept as the inner exception.
                throw new Bralerio.AppServices.Exception.Exception(
                    "SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.NAVComparisonBridge.GetDetailData()" + sex.Message, sex);
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            return false;
        }

        public bool SaveData(DataSet detailData)
        {
            return false;
        }

        public DataTable GetData(object filterBy)
        {
            return null;
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IMiscellaneousBridgeMI
        /// reference. On a NAVComparisonBridgeMI-typed reference, a ProcessParameters argument
        /// binds to GetDetailData(object) instead.
        /// </summary>
        DataTable IMiscellaneousBridgeMI.GetDetailData(ProcessParameters processParameters)
        {
            return null;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// If the NAVComparisonBLMI constructor throws, the field stays null, and the next
        /// GetDetailData call tries the creation again.
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                if (navComparisonBL == null)
                    navComparisonBL = new NAVComparisonBLMI(dataLibrary);
			}
            catch (Bralerio.AppServices.Exception.Exception ex)
            {
                throw ex;
            }

            catch (SystemException sex)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.NAVComparisonBridge.CreateBLInstance()" + sex.Message, sex);
            }
        }
        #endregion
    }
}
