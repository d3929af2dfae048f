using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Deletion of batches of trail payable brokerage
    /// </summary>
    public class TrailPayableBatchDeleteBL : BrokerageBatchBL
    {
        public TrailPayableBatchDeleteBL(DataLib dataLib) : base(dataLib, "Trail", "Payable") { }

        public DataTable GetData(object filterBy) { return Batches(filterBy); }

        /// <summary>
        /// Deletes the batches listed in the table
        /// </summary>
        public bool SaveData(DataTable masterTable) { return DeleteBatches(masterTable); }
    }
}
