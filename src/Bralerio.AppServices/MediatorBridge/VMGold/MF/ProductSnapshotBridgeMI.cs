/*
 * Product snapshot bridge in which only GetDetailData(object) reaches the business layer. That
 * call uses CreateBLInstance to create one ProductSnapshotBLMI on first use and reuse it
 * afterwards. GetData, both SaveData overloads and GetDetailData(ProcessParameters) throw a
 * System.Exception. Exceptions from the business object pass out unwrapped.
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
    public class ProductSnapshotBridgeMI : IMiscellaneousBridgeMI
    {
        #region Class Variables

        /// <summary>
        /// Null until the first GetDetailData(object) call, then kept for the life of the bridge.
        /// </summary>
        ProductSnapshotBLMI productSnapshotBL = null;
        DataLib dataLibrary = null;

        #endregion

        #region Class Constructor
        public ProductSnapshotBridgeMI(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #endregion

        #region IBridge Members

        /// <summary>
        /// Throws for any filter, so readers of this bridge must use GetDetailData(object).
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            throw new System.Exception("The method or operation is not implemented.");   
        }

        public bool SaveData(DataTable masterTable)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion



        public bool SaveData(DataSet detailData)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// A value whose static type is ProcessParameters binds to the throwing overload below. It
        /// must be passed as object to reach this method.
        /// </summary>
        public DataSet GetDetailData(object processParameters)
        {
            CreateBLInstance();
            return productSnapshotBL.GetDetailData(processParameters);
        }

        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }


        #region Private Functions

        /// <summary>
        /// The bare throw rethrows a failed construction unchanged; the field stays null and the
        /// next call retries.
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                if (productSnapshotBL == null)
                    productSnapshotBL = new ProductSnapshotBLMI(dataLibrary);
            }
            catch 
            {
                throw;
            }
        }
        #endregion
    }
}
