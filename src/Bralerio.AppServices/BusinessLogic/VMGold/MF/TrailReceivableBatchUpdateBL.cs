using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Batches of trail receivable brokerage: list, edit, add and delete rows
    /// </summary>
    public class TrailReceivableBatchUpdateBL : BrokerageBatchBL
    {
        public TrailReceivableBatchUpdateBL(DataLib dataLib) : base(dataLib, "Trail", "Receivable") { }

        public DataTable GetData(object filterBy) { return Batches(filterBy); }

        public DataSet GetDetailData(object filterBy) { return BatchRows(filterBy); }

        public bool SaveData(DataSet masterData) { return Store(masterData); }
    }
}
