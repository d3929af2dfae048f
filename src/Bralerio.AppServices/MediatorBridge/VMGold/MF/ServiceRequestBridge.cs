/*
 * Passes service request saves to ServiceRequestBL. Each SaveRequest call builds a new business
 * object on the stored DataLib and returns its boolean result.
 */
#region Namespace Inclusions

using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;
using System.Data;

#endregion
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region ServiceRequestBridge
    public class ServiceRequestBridge : IServiceRequestBridge
    {
        #region Private Variables

        DataLib dataLibrary = null;
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLib"></param>
        public ServiceRequestBridge(DataLib dataLib)
        {
            // Only stored here; each SaveRequest call builds its business object from it.
            this.dataLibrary = dataLib;
        }

        #endregion

        #region IServiceRequestBridge Implementation

        public bool SaveRequest(DataTable requestData)
        {
            ServiceRequestBL srObject = null;
            try
            {
                srObject = new ServiceRequestBL(dataLibrary);
                // The request table goes through as given, and the result comes straight back from
                // the business layer.
                return srObject.SaveRequest(requestData);
            }
            catch
            {
                throw;
            }
            finally
            {
                // The check is true whenever construction succeeded. If the constructor threw, the
                // local is still null and the block does nothing, and either way the caller's
                // result or exception is unchanged.
                if (srObject != null)
                    srObject = null;
            }
        }

        #endregion
    }
    #endregion
}
