/*
 * Exposes relationship activity operations by building a new MFRelActivityBL over the DataLib
 * supplied at construction for each call and returning its result. Saving, reading and deleting
 * exchange string-keyed dictionaries, while the RM activity read returns a DataTable and
 * dismissing returns a boolean. No business object is kept between calls, so the data library is
 * the only state the methods share, and exceptions from the business logic reach the caller as
 * thrown.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;


namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class MFRelActivityBridge : IMFRelActivityBridge
    {
        DataLib dataLibrary = null;
        public MFRelActivityBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }


        #region IMFRelActivityBridge Members

        /// <summary>
        /// Save takes object values while read and delete take string values, so callers build
        /// differently typed dictionaries for each; the returned dictionary comes straight from the
        /// business logic.
        /// </summary>
        public Dictionary<string, object> SaveRelActivity(Dictionary<string, object> inputPara)
        {
            MFRelActivityBL objMFRelactBL = null;
            try
            {
                objMFRelactBL = new MFRelActivityBL(dataLibrary);
                return objMFRelactBL.SaveRelActivity(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFRelactBL = null;
            }
        }

        public Dictionary<string, object> GetRelActivity(Dictionary<string, string> inputPara)
        {
            MFRelActivityBL objMFRelactBL = null;
            try
            {
                objMFRelactBL = new MFRelActivityBL(dataLibrary);
                return objMFRelactBL.GetRelActivity(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFRelactBL = null;
            }
        }
        public Dictionary<string, object> DeleteRelActivity(Dictionary<string, string> inputPara)
        {
            MFRelActivityBL objMFRelactBL = null;
            try
            {
                objMFRelactBL = new MFRelActivityBL(dataLibrary);
                return objMFRelactBL.DeleteRelActivity(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFRelactBL = null;
            }
        }
        /// <summary>
        /// userid is typed as object and is forwarded without conversion.
        /// </summary>
        public DataTable GetRMActivity(object userid)
        {
            MFRelActivityBL objMFRelactBL = null;
            try
            {
                objMFRelactBL = new MFRelActivityBL(dataLibrary);
                return objMFRelactBL.GetRMActivity(userid);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFRelactBL = null;
            }
        }
        /// <summary>
        /// RelactID and Status are both passed through unchanged, and this bridge places no limits
        /// on the Status value.
        /// </summary>
        public bool DismissActivity(object RelactID, int Status) {

            MFRelActivityBL objMFRelactBL = null;
            try
            {
                objMFRelactBL = new MFRelActivityBL(dataLibrary);
                return objMFRelactBL.DismissActivity(RelactID,Status);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFRelactBL = null;
            }
        }
        #endregion
    }
}
