using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Deletion of batches of trail receivable brokerage
    /// </summary>
    public class TrailReceivableBatchDeleteBL : BrokerageBatchBL
    {
        public TrailReceivableBatchDeleteBL(DataLib dataLib) : base(dataLib, "Trail", "Receivable") { }

        public DataTable GetData(object filterBy) { return Batches(filterBy); }

        /// <summary>
        /// Deletes the batches listed in the first table
        /// </summary>
        public bool SaveData(DataSet masterData) { return DeleteBatches(masterData.Tables[0]); }
    }
}
