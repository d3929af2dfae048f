/*
 * Feeds fund performance report requests to a FundPerformanceDetailBLMI that is created on first
 * use and reused for the bridge's lifetime. Both report entry points call CreateBLInstance before
 * delegating: ProcessReportDataEx passes a method name along with the ProcessParameters, while
 * ProcessReportData passes the parameters alone. Application exceptions are rethrown as the same
 * exception object. Any other exception is wrapped in the application exception type, with a
 * message naming the bridge and the original kept as the inner exception.
 */
using System;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.Shared.Report;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
   public class FundPerformanceDetailBridgeMI : IProcessReportDataEx
    {
        /// <summary>
        /// Lazily created business object; it stays null until the first report call and is kept
        /// afterwards.
        /// </summary>
        FundPerformanceDetailBLMI fundPerformanceDetailBL = null;
        DataLib dataLibrary = null;
        public FundPerformanceDetailBridgeMI()
        {


        }
	public FundPerformanceDetailBridgeMI(DataLib datalib)
     {
         dataLibrary = datalib;
     }
       public DataSet ProcessReportDataEx(ProcessParameters processParameters, string methodName)
        {
        try
        {
            CreateBLInstance();
            // methodName is passed to ProcessData unchanged alongside the parameters, and this
            // bridge does not check it.
            return fundPerformanceDetailBL.ProcessData(processParameters, methodName);
        }
        catch (Bralerio.AppServices.Exception.Exception ex)
        {
            throw ex;
        }
        catch (System.Exception ex)
        {
            throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.FundPerformanceDetailBridge.ProcessData() " + ex.Message, ex);
        }
    }

       public DataSet ProcessReportData(ProcessParameters processParameters)
       {
           try
           {
               CreateBLInstance();
               return fundPerformanceDetailBL.ProcessData(processParameters);
           }
           catch (Bralerio.AppServices.Exception.Exception ex)
           {
               throw ex;
           }
           catch (System.Exception ex)
           {
               throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.FundPerformanceDetailBridge.ProcessData() " + ex.Message, ex);
           }
       }

        private void CreateBLInstance()
        {
            try
            {
                if (null == fundPerformanceDetailBL)
                {
                    fundPerformanceDetailBL = new FundPerformanceDetailBLMI(dataLibrary);
                }
            }
            catch (Bralerio.AppServices.Exception.Exception ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.FundPerformanceDetailBridge.CreateMLInstance() " + ex.Message, ex);
            }
        }
    }
}
