/*
 * Bridges policy alteration schedules to PolicyAlterationBLMI. Here the DataSet form of SaveData
 * is the one that reaches the business layer, alongside GetData. Both go through CreateBLInstance,
 * which creates one business object on first use and reuses it afterwards. SaveData(DataTable) and
 * both GetDetailData overloads throw. Only CreateBLInstance converts exceptions.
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
    public class PolicyAlterationBridgeMI : IMiscellaneousBridgeMI
    {
        #region Class Variables

        /// <summary>
        /// Null until the first GetData or SaveData(DataSet) call; reused after that.
        /// </summary>
        PolicyAlterationBLMI policyAlterationBL = null;
        DataLib dataLibrary = null;

        #endregion

        #region Class Constructor
        public PolicyAlterationBridgeMI(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #endregion

        #region IBridge Members

        public DataTable GetData(object filterBy)
        {
            CreateBLInstance();
            return policyAlterationBL.GetData(filterBy);
        }

        /// <summary>
        /// Takes a DataSet of schedule data. A DataTable argument would bind to the throwing
        /// overload below instead.
        /// </summary>
        public bool SaveData(DataSet scheduleDataSet)
        {
            CreateBLInstance();
            return policyAlterationBL.SaveData(scheduleDataSet);
        }

        #endregion

        #region IBridge Members


        /// <summary>
        /// This class reverses the other policy bridges here: the DataTable save throws and the
        /// DataSet save works.
        /// </summary>
        public bool SaveData(DataTable detailData)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public DataSet GetDetailData(object filterBy)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion
        #region Private Functions

        /// <summary>
        /// Application exceptions from the constructor are rethrown. SystemExceptions are wrapped
        /// with a message naming this method.
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                if (policyAlterationBL == null)
                    policyAlterationBL = new PolicyAlterationBLMI(dataLibrary);
			}
            catch (Bralerio.AppServices.Exception.Exception ex)
            {
                throw ex;
            }

            catch (SystemException sex)
            {
                // The method name and sex.Message are joined with no separator. A message of
                // "Timeout" becomes "...CreateBLInstance()Timeout", with the original kept as the
                // inner exception.
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.PolicyAlterationBridge.CreateBLInstance()" + sex.Message, sex);
            }
        }
        #endregion
    }
}
