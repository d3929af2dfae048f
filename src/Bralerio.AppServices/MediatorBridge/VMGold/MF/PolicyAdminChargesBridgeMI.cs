/*
 * Bridges policy admin charge reads and saves to PolicyAdminChargesBLMI. GetData and
 * SaveData(DataTable) each call CreateBLInstance first, which creates the business object once and
 * keeps it for later calls. SaveData(DataSet) and both GetDetailData overloads throw a
 * System.Exception instead. No exception is wrapped or converted anywhere in this class.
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
    public class PolicyAdminChargesBridgeMI : IMiscellaneousBridgeMI
    {
        #region Class Variables

        /// <summary>
        /// Null until CreateBLInstance first runs, then shared by GetData and SaveData for the life
        /// of the bridge.
        /// </summary>
        PolicyAdminChargesBLMI policyAdminChargesBL = null;
        DataLib dataLibrary = null;

        #endregion

        #region Class Constructor
        public PolicyAdminChargesBridgeMI(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #endregion

        #region IBridge Members

        public DataTable GetData(object filterBy)
        {
            // The call must come before the field is used, because the field starts null.
            CreateBLInstance();
            return policyAdminChargesBL.GetData(filterBy);
        }

        /// <summary>
        /// Uses the same cached business object as GetData, whichever of the two is called first.
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            CreateBLInstance();
            return policyAdminChargesBL.SaveData(masterTable);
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
        /// An argument whose static type is ProcessParameters binds to this overload rather than
        /// GetDetailData(object), so such a call ends in the exception.
        /// </summary>
        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion
        #region Private Functions

        /// <summary>
        /// The bare throw rethrows any constructor failure unchanged and leaves the field null, so
        /// the next call tries again.
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                if (policyAdminChargesBL == null)
                    policyAdminChargesBL = new PolicyAdminChargesBLMI(dataLibrary);
			}
            catch 
            {
                throw;
            }
        }
        #endregion
    }
}
