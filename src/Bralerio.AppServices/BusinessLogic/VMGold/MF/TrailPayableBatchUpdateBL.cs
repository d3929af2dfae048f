using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Batches of trail payable brokerage: list, edit, add and delete rows
    /// </summary>
    public class TrailPayableBatchUpdateBL : BrokerageBatchBL
    {
        public TrailPayableBatchUpdateBL(DataLib dataLib) : base(dataLib, "Trail", "Payable") { }

        public DataTable GetData(object filterBy) { return Batches(filterBy); }

        public DataSet GetDetailData(object filterBy) { return BatchRows(filterBy); }

        public bool SaveData(DataSet masterData) { return Store(masterData); }
    }
}
