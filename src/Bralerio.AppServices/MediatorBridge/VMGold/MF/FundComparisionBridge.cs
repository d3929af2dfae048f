/*
 * Serves fund comparison detail reads by building a FundComparisionBL over the DataLib supplied at
 * construction on each call and returning the DataSet it produces.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class FundComparisionBridge : IMiscellaneousBridge
    {
        DataLib dataLibrary = null;
        public FundComparisionBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #region IMiscellaneousBridge Members

        public DataSet GetDetailData(object filterBy)
        {
            FundComparisionBL fundComparisionBL = null;
            try
            {
                fundComparisionBL = new FundComparisionBL(dataLibrary);
                // No business object is cached, so each comparison request starts from a newly
                // constructed FundComparisionBL; its exceptions are rethrown with their original
                // stack trace.
                return fundComparisionBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                fundComparisionBL = null;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            return false;
        }

        public DataTable GetData(object filterBy)
        {
            return null;
        }
        #endregion
    }
}
