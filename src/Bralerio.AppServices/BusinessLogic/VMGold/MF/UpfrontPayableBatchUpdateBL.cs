using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Batches of upfront payable brokerage: list, edit, add and delete rows
    /// </summary>
    public class UpfrontPayableBatchUpdateBL : BrokerageBatchBL
    {
        public UpfrontPayableBatchUpdateBL(DataLib dataLib) : base(dataLib, "Upfront", "Payable") { }

        public DataTable GetData(object filterBy) { return Batches(filterBy); }

        public DataSet GetDetailData(object filterBy) { return BatchRows(filterBy); }

        public bool SaveData(DataSet masterData) { return Store(masterData); }
    }
}
