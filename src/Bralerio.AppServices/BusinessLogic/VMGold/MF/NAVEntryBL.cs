using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// NAV entry: one NAV per scheme and day, a second entry replacing the first
    /// </summary>
    public class NAVEntryBL
    {
        DataLib dataLibrary = null;

        public NAVEntryBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        public bool SaveData(DataTable navEntryTable)
        {
            dataLibrary.SaveTable(navEntryTable, "NAV");
            return true;
        }
    }
}
