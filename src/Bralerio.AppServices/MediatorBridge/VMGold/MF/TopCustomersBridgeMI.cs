/*
 * Serves top customer queries from TopCustomersBLMI. GetDetailData(ProcessParameters) is the
 * working entry: it makes sure one cached business object exists through CreateBLInstance, then
 * returns the DataTable built from the parameters. Both methods rethrow the application's own
 * exception type without wrapping it. Any other exception is wrapped in that type, with a fixed
 * prefix naming the failing method and the original kept as the inner exception. The remaining
 * interface members return false or null.
 */
#region Namesapce Inclusions

using System;
using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;

#endregion
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region TopCustomersBridgeMI
    /// <summary>
    /// defines the methods through which miscellaneous data can be stored and retrieved for Topcustomers
    /// </summary>
    public class TopCustomersBridgeMI : IMiscellaneousBridgeMI
    {
        #region Private Variables

        /// <summary>
        /// Null until the first GetDetailData call, then reused for the lifetime of the bridge.
        /// </summary>
        TopCustomersBLMI topCustomersBL = null;
        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        DataLib dataLibrary = null;
        #endregion 

        #region Constructor
        /// <summary>
        ///Constructor
        /// </summary>
        /// <param name="datalib"></param>
        public TopCustomersBridgeMI():base()
        {
            
        }
        /// <summary>
        /// Use this constructor when a DataLib is available. With the parameterless one,
        /// CreateBLInstance hands a null DataLib to TopCustomersBLMI.
        /// </summary>
        public TopCustomersBridgeMI(DataLib datalib)
            : base()
        {
            this.dataLibrary = datalib;
        }
        #endregion

        #region IMiscellaneousBridgeMI Members

        /// <summary>
        /// This method is implemented to get topcustomers;
        /// </summary>
        /// <param name="processParameters"></param>
        /// <returns></returns>
        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            try
            {
                // Has to run first, because on the first call the field is still null.
                CreateBLInstance();
                return topCustomersBL.GetDetailData(processParameters);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                // The application's own exception type goes back to the caller without a second
                // layer of wrapping.
                throw exception;
            }
            catch (System.Exception systemException)
            {
                // For example, a failure with message Timeout becomes an exception whose message
                // is the fixed text ending in GetDetailData() followed by Timeout, with the
                // original set as InnerException.
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.TopCustomersBridge.GetDetailData() " + systemException.Message, systemException); 
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates instances of TopCustomersBLMI
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                // Builds the business object once; later calls find the field set and reuse it
                // with the DataLib it was built on.
                if (topCustomersBL == null)
                {
                    topCustomersBL = new TopCustomersBLMI(this.dataLibrary);
                }
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.Exception systemException)
            {
                // Construction failures other than the application type are wrapped the same way
                // as in GetDetailData, with this method's name in the prefix.
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.TopCustomersBridge.CreateBLInstance() " + systemException.Message, systemException); 
            }
        }
        #endregion


        #region IMiscellaneousBridgeMI Members

        public bool SaveData(DataSet detailData)
        {
            return false;
        }

        bool IMiscellaneousBridgeMI.SaveData(DataTable masterTable)
        {
            return false;
        }

        /// <summary>
        /// Explicit implementation: through the interface, GetDetailData(object) returns null,
        /// while the public ProcessParameters overload is the one that runs the query.
        /// </summary>
        DataSet IMiscellaneousBridgeMI.GetDetailData(object filterBy)
        {
            return null;
        }

        public DataTable GetData(object filterBy)
        {
            return null;
        }

        #endregion
    }
    #endregion
}
