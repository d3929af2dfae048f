/*
 * Passes transaction application requests to TransactionApplicationsBL. Saving takes a
 * string-to-object dictionary, while fetching, deleting, status updates and the Excel data request
 * take string-to-string dictionaries. Each of these returns the business layer's string-to-object
 * dictionary unchanged. GetAutoAppCode instead takes a branch and an application type and returns
 * a string. Every member builds its own business object on the stored DataLib, so no business
 * object or result is kept between calls.
 */
#region Namesapces

using System.Collections.Generic;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

#endregion

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class TransactionApplicationsBridge : ITransactionApplicationsBridge
    {
        #region Private Variables

        /// <summary>
        /// Set once in the constructor and shared by every business object this bridge creates.
        /// </summary>
        DataLib dataLibrary = null;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructor initializing dataLibrary
        /// </summary>
        /// <param name="dataLib">DataLib object</param>
        public TransactionApplicationsBridge(DataLib dataLib)
            : base()
        {
            this.dataLibrary = dataLib;
        }

        #endregion

        #region ITransactionApplicationBridge Members

        public Dictionary<string, object> SaveApplication(Dictionary<string, object> inputPara)
        {
            TransactionApplicationsBL appBL = null;
            try
            {
                appBL = new TransactionApplicationsBL(dataLibrary);
                // The dictionary is passed as given; the keys it must hold are set by
                // TransactionApplicationsBL, not checked here.
                return appBL.SaveApplication(inputPara);
            }
            catch
            {
                // Failures from construction or from the save reach the caller unchanged.
                throw;
            }
            finally
            {
                // Clearing the local does not affect the dictionary already being returned.
                appBL = null;
            }
        }

        public Dictionary<string, object> GetApplication(Dictionary<string, string> inputPara)
        {
            TransactionApplicationsBL appBL = null;
            try
            {
                appBL = new TransactionApplicationsBL(dataLibrary);
                // Uses a string-to-string dictionary, unlike the object-valued one SaveApplication
                // takes; the result is still object-valued.
                return appBL.GetApplication(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                appBL = null;
            }
        }

        public Dictionary<string, object> DeleteApplication(Dictionary<string, string> inputPara)
        {
            TransactionApplicationsBL appBL = null;
            try
            {
                appBL = new TransactionApplicationsBL(dataLibrary);
                // A new business object per call, so a delete shares no business object with an
                // earlier fetch on the same bridge.
                return appBL.DeleteApplication(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                appBL = null;
            }
        }

        public Dictionary<string, object> UpdateApplicationStatus(Dictionary<string, string> inputPara)
        {
            TransactionApplicationsBL appBL = null;
            try
            {
                appBL = new TransactionApplicationsBL(dataLibrary);
                // The status change and the returned dictionary both come from the business layer;
                // this bridge only forwards them.
                return appBL.UpdateApplicationStatus(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                appBL = null;
            }
        }

        public string GetAutoAppCode(string Branch, string AppType)
        {
            TransactionApplicationsBL appBL = null;
            try
            {
                appBL = new TransactionApplicationsBL(dataLibrary);
                // Branch and AppType go through in that order. Both are strings, so a call site
                // that swaps them still compiles.
                return appBL.GetAutoAppCode(Branch, AppType);
            }
            catch
            {
                // Errors while generating the code propagate unchanged.
                throw;
            }
            finally
            {
                appBL = null;
            }
        }
        public Dictionary<string, object> GetExcelData(Dictionary<string, string> inputPara)
        {
            TransactionApplicationsBL appBL = null;
            try
            {
                appBL = new TransactionApplicationsBL(dataLibrary);
                // Returns whatever string-to-object dictionary the business layer assembles for
                // the request, unchanged.
                return appBL.GetExcelData(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                appBL = null;
            }
        }
        #endregion
    }
}
