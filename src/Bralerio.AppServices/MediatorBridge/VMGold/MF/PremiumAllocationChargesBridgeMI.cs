/*
 * Bridges premium allocation charge reads and saves to PremiumAllocationChargesBLMI. GetData and
 * SaveData(DataTable) call CreateBLInstance, which creates the business object on first use and
 * keeps it for later calls. SaveData(DataSet) and both GetDetailData overloads throw a
 * System.Exception. Exceptions from the business layer are not wrapped.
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
    public class PremiumAllocationChargesBridgeMI : IMiscellaneousBridgeMI
    {
        #region Class Variables

        /// <summary>
        /// Null until the first GetData or SaveData(DataTable) call, then reused.
        /// </summary>
        PremiumAllocationChargesBLMI premiumAllocationChargesBL = null;
        DataLib dataLibrary = null;

        #endregion

        #region Class Constructor
        public PremiumAllocationChargesBridgeMI(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #endregion

        #region IBridge Members

        public DataTable GetData(object filterBy)
        {
            CreateBLInstance();
            // Forwards filterBy to the cached business object unchanged.
            return premiumAllocationChargesBL.GetData(filterBy);
        }

        public bool SaveData(DataTable masterTable)
        {
            CreateBLInstance();
            // Returns the bool from PremiumAllocationChargesBLMI.SaveData as is.
            return premiumAllocationChargesBL.SaveData(masterTable);
        }

        #endregion

        #region IBridge Members


        public bool SaveData(DataSet detailData)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public DataSet GetDetailData(object filterBy)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// An argument whose static type is ProcessParameters binds here rather than to
        /// GetDetailData(object), so it ends in the exception.
        /// </summary>
        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// A failed construction is rethrown unchanged and leaves the field null, so the next call
        /// tries again.
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                if (premiumAllocationChargesBL == null)
                    premiumAllocationChargesBL = new PremiumAllocationChargesBLMI(dataLibrary);
			}
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
