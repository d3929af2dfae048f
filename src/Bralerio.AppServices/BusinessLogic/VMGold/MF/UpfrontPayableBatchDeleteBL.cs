using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Deletion of batches of upfront payable brokerage
    /// </summary>
    public class UpfrontPayableBatchDeleteBL : BrokerageBatchBL
    {
        public UpfrontPayableBatchDeleteBL(DataLib dataLib) : base(dataLib, "Upfront", "Payable") { }

        public DataTable GetData(object filterBy) { return Batches(filterBy); }

        /// <summary>
        /// Deletes the batches listed in the table
        /// </summary>
        public bool SaveData(DataTable masterTable) { return DeleteBatches(masterTable); }
    }
}
