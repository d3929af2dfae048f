using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Transfer of transactions to another folio
    /// </summary>
    public class TransactionTransferBL
    {
        DataLib dataLibrary = null;

        public TransactionTransferBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// The transactions of a FolioID
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return new TransactionsBrowserBL(dataLibrary).GetDetailData(filterBy);
        }

        /// <summary>
        /// Moves each TranID to its ToFolioID
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.ExecuteNonQuery("UPDATE Transactions SET FolioID = @ToFolioID WHERE TranID = @TranID", masterTable);
            return true;
        }
    }
}
