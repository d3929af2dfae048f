using System;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.Shared.Report;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    /// <summary>
    /// Holds one FundBenchmarkDetailBLMI, created on first use and reused for later report calls on
    /// this bridge.
    /// </summary>
    public class FundBenchmarkDetailBridgeMI : IProcessReportDataEx
    {
        /// <summary>
        /// Variable to hold the instance of data library
        /// </summary>
        DataLib dataLibrary = null;
        /// <summary>
        /// Variable to hold the instance of FundBenchmarkDetailBLMI Business logic
        /// </summary>
        FundBenchmarkDetailBLMI fundBenchmarkDetailBL = null;

        public FundBenchmarkDetailBridgeMI(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #region PrivateMethods
        /// <summary>
        /// It will create an instance of Business Logic Object of Fund Benchmark Detail if it is not created already.
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                if (null == fundBenchmarkDetailBL)
                    fundBenchmarkDetailBL = new FundBenchmarkDetailBLMI(dataLibrary);
            }
            catch (Bralerio.AppServices.Exception.Exception)
            {
                throw;
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        #endregion

        #region IProcessReportDataEx Members

        /// <summary>
        /// Explicit implementation, so it is callable only through an IProcessReportDataEx
        /// reference. methodName is passed to the business object unchanged.
        /// </summary>
        DataSet IProcessReportDataEx.ProcessReportDataEx(ProcessParameters processParameters, string methodName)
        {
            try
            {
                // Creates the business object on the first call. Without this step,
                // fundBenchmarkDetailBL would still be null.
                CreateBLInstance();
                return this.fundBenchmarkDetailBL.ProcessData(processParameters, methodName);
            }
            catch (Bralerio.AppServices.Exception.Exception)
            {
                throw;
            }
            catch (System.Exception)
            {                
                throw;
            }
        }

        #endregion

        #region IProcessReportData Members

        /// <summary>
        /// Throws System.Exception, not the application Exception type, so handlers that catch only
        /// the latter will not see it.
        /// </summary>
        System.Data.DataSet IProcessReportData.ProcessReportData(ProcessParameters processParameters)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
