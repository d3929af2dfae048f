using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Service requests
    /// </summary>
    public class ServiceRequestBL
    {
        DataLib dataLibrary = null;

        public ServiceRequestBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Stores added, changed and deleted service requests; true where rows were stored
        /// </summary>
        public bool SaveRequest(DataTable requestData)
        {
            return dataLibrary.SaveTable(requestData, "ServiceRequest") > 0;
        }
    }
}
