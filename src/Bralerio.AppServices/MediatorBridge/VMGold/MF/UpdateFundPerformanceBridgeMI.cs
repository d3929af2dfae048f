/*
 * Saves fund performance tables through UpdateFundPerformanceBLMI. SaveData(DataTable) is the
 * member that reaches the business layer: it makes sure one cached business object exists through
 * CreateBLInstance and returns that object's result. Both methods rethrow the application's own
 * exception type without wrapping it and wrap any SystemException in it, with a fixed prefix and
 * the original as the inner exception. Exceptions of other types pass through unwrapped, and the
 * remaining members return false or null.
 */
#region Namespace Inclusions

using System;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;
using Bralerio.AppServices.Exception;

#endregion

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region UpdateFundPerformanceBridgeMI
    public class UpdateFundPerformanceBridgeMI : IMiscellaneousBridgeMI
    {
        #region Private Variables
        /// <summary>
        /// Null until the first SaveData(DataTable) call, then reused for the lifetime of the
        /// bridge.
        /// </summary>
        UpdateFundPerformanceBLMI updateFundPerformanceBL = null;
        DataLib dataLibrary = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves dataLibrary null, so a business object later built by CreateBLInstance receives a
        /// null DataLib.
        /// </summary>
        public UpdateFundPerformanceBridgeMI()
            : base()
        {

        }
        public UpdateFundPerformanceBridgeMI(DataLib datalib)
            : base()
        {
            // The business object created on first save is built with this DataLib and keeps it.
            this.dataLibrary = datalib;
        }
        #endregion

        #region IMiscellaneousBridgeMI Members
        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates instances of UpdateFundPerformanceBLMI
        /// </summary>
        private void CreateBLInstance()
        {
            try
            {
                // Creates the business object only once; later calls find the field set and do
                // nothing.
                if (updateFundPerformanceBL == null)
                {
                   updateFundPerformanceBL = new UpdateFundPerformanceBLMI(this.dataLibrary);
                }
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                // The application's own exception type goes back without a second layer of
                // wrapping.
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                // The prefix ends in () with no space, so a failure with message Boom becomes an
                // exception whose message ends in CreateBLInstance()Boom.
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.UpdateFundPerformanceBridge.CreateBLInstance()" + systemException.Message, systemException);

            }
        }
        #endregion

        #region IMiscellaneousBridgeMI Members

        public bool SaveData(DataTable masterTable)
        {
            try
            {
                // Must run first, because on the first save the field is still null.
                CreateBLInstance();
                // Returns the business layer's boolean unchanged.
                return updateFundPerformanceBL.SaveData(masterTable);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                // Only SystemException and its subclasses are wrapped here; for example, a Boom
                // failure yields a message ending in SaveData()Boom, with the original as
                // InnerException.
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.UpdateFundPerformanceBridge.SaveData()" + systemException.Message, systemException);
            }
        }

        public bool SaveData(DataSet detailData)
        {
            return false;
        }
        #endregion


        #region IMiscellaneousBridgeMI Members


        public DataTable GetData(object filterBy)
        {
            return null;
        }
        /// <summary>
        /// Explicit implementation: through the interface, the ProcessParameters overload of
        /// GetDetailData returns null, and the class type shows only the object overload.
        /// </summary>
        DataTable IMiscellaneousBridgeMI.GetDetailData(ProcessParameters processParameters)
        {
            return null;
        }
        #endregion
    }
    #endregion
}
