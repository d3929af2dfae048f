/*
 * Routes bulk email detail requests that carry ProcessParameters to a BulkEmailBLMI. Unlike the
 * per-call bridges, this business object is created lazily on first use and then kept in a field
 * for every later call on the same bridge instance. The ProcessParameters overload of
 * GetDetailData is the member that reaches the business logic.
 */
using System;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.Report;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class BulkEmailBridgeMI : IMiscellaneousBridgeMI 
    {
        #region Private Members

        DataLib dataLibrary = null;
        /// <summary>
        /// Cached business object, null until the first CreateBLInstance call and reused afterwards
        /// for the lifetime of this bridge.
        /// </summary>
        BulkEmailBLMI bulkEmailBL = null;

        #endregion

        #region Constructor
        public BulkEmailBridgeMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region Protected/Private Methods

        /// <summary>
        /// It will create an instance of Business Logic Object of Bulk Email if it is not created already.
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                // The null check means creation happens once per bridge instance: the first call
                // builds the object and later calls leave it in place.
                if (null == bulkEmailBL)
                {
                    bulkEmailBL = new BulkEmailBLMI(dataLibrary);
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region IMiscellaneousBridgeMI Members

        public DataSet GetDetailData(object filterBy)
        {

            return null;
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

        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            try
            {
                // CreateBLInstance has to run first, because bulkEmailBL starts out null and is
                // dereferenced on the next line.
                CreateBLInstance();
                return this.bulkEmailBL.GetDetailData(processParameters);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
