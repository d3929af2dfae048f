/*
 * Reads MF form data through the miscellaneous bridge by creating an MFFormsBL over the stored
 * DataLib and returning the DataTable it yields.
 */
using System;
using Bralerio.AppServices.IBridge.VMGold.MF;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class MFFormsBridge : IMiscellaneousBridge
    {
        DataLib dataLibrary = null;
        public MFFormsBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMiscellaneousBridge Members

        public DataTable GetData(object filterBy)
        {
            MFFormsBL MFFormsBL = null;
            try
            {
                MFFormsBL = new MFFormsBL(dataLibrary);
               // A new business object is built for each call, and its exceptions pass up through
               // the bare rethrow with their stack traces intact.
               return MFFormsBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDetailData(object filterBy)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
