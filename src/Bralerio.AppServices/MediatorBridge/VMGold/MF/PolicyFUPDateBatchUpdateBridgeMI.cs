/*
 * Bridges FUP date batch updates to PolicyFUPDateBatchUpdateBLMI. GetData, SaveData(DataTable) and
 * GetDetailData(object) share one business object, which CreateBLInstance creates on first use.
 * SaveData(DataSet) and GetDetailData(ProcessParameters) throw a System.Exception. Exceptions from
 * the business layer pass through without wrapping.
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
    public class PolicyFUPDateBatchUpdateBridgeMI : IMiscellaneousBridgeMI
    {
        #region Class Variables

        /// <summary>
        /// Shared by all three working members once the first of them has created it.
        /// </summary>
        PolicyFUPDateBatchUpdateBLMI policyFUPDateBatchUpdateBL = null;
        DataLib dataLibrary = null;

        #endregion

        #region Class Constructor
        public PolicyFUPDateBatchUpdateBridgeMI(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #endregion

        #region IBridge Members

        public DataTable GetData(object filterBy)
        {
            CreateBLInstance();
            return policyFUPDateBatchUpdateBL.GetData(filterBy);
        }

        /// <summary>
        /// Forwards masterTable to the cached business object and returns its bool.
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            CreateBLInstance();
            return policyFUPDateBatchUpdateBL.SaveData(masterTable);
        }

        #endregion

        #region IBridge Members

        public bool SaveData(DataSet detailData)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Despite the parameter name, this is the object overload. A value whose static type is
        /// ProcessParameters binds to the throwing overload below unless it is cast to object
        /// first.
        /// </summary>
        public DataSet GetDetailData(object processParameters)
        {
            CreateBLInstance();
            return policyFUPDateBatchUpdateBL.GetDetailData(processParameters);
        }

        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion
        #region Private Functions

        /// <summary>
        /// If the constructor throws, the exception is rethrown unchanged and the field stays null,
        /// so the next call retries the creation.
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                if (policyFUPDateBatchUpdateBL == null)
                    policyFUPDateBatchUpdateBL = new PolicyFUPDateBatchUpdateBLMI(dataLibrary);
			}
            catch 
            {
                throw;
            }
        }
        #endregion
    }
}
