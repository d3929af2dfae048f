/*
 * Routes product snapshot browsing requests to ProductSnapshotBrowserBLMI, which is built on the
 * DataLib given to the constructor. GetData is the member that reaches the business layer. It
 * first makes sure a business object exists through CreateBLInstance, then passes the filter
 * through and returns the table that comes back. The business object is cached in a field, so
 * later GetData calls on the same bridge reuse it together with the DataLib it was built with.
 */
#region Namesapce Inclusions

using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;

#endregion

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region ProductSnapshotBrowserBridgeMI
    
    public class ProductSnapshotBrowserBridgeMI : IMiscellaneousBridgeMI
    {
        #region Private Variables

        /// <summary>
        /// Stays null until the first GetData call. Nothing clears it afterwards, so one bridge
        /// instance keeps one business object for its lifetime.
        /// </summary>
        ProductSnapshotBrowserBLMI productSnapshotBrowserBL = null; 
        DataLib dataLibrary = null;
        #endregion
        
        #region Constructor/Destructor

        /// <summary>
        ///Constructor initializing dataLibrary 
        /// </summary>
        /// <param name="dataLib">DataLib</param>
        public ProductSnapshotBrowserBridgeMI(DataLib dataLib)
            : base()
        {
            // The DataLib is only stored here; the constructor checks nothing and builds nothing,
            // and the business object is created from it later on first use.
            this.dataLibrary = dataLib;
        }
        #endregion

        #region IMiscellaneousBridgeMI Members

        public DataTable GetData(object filterBy)
        {
            try
            {
                // This has to run before the next line, because on the first call the field is
                // still null.
                CreateBLInstance();
                return productSnapshotBrowserBL.GetData(filterBy);
            }
            catch
            {
                // The bare rethrow passes failures from creating the business object or running
                // the query up to the caller unchanged.
                throw;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public bool SaveData(DataSet detailData)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public DataSet GetDetailData(object filterBy)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion

        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }
        
        #region Private Methods

        /// <summary>
        /// Create instanace of ProductSnapshotBrowserBLMI
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                // Builds the business object only when the field is empty; on later calls the
                // field is already set and this does nothing.
                if (productSnapshotBrowserBL == null)
                    productSnapshotBrowserBL = new ProductSnapshotBrowserBLMI(dataLibrary);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
    #endregion
}
