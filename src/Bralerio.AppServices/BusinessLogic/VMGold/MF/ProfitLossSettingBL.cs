/*
 * Reads every asset class's capital gain setting and writes edits from a DataSet's first table
 * back to ProfitLossSetting.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Capital gain settings per asset class: long-term holding days and cost method
    /// </summary>
    public class ProfitLossSettingBL
    {
        DataLib dataLibrary = null;

        public ProfitLossSettingBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        public DataSet GetDetailData(object filterBy)
        {
            // filterBy is ignored: all settings are always returned, ordered by AssetClass.
            return dataLibrary.GetDataSet("SELECT AssetClass, LongTermDays, CostMethod FROM ProfitLossSetting ORDER BY AssetClass");
        }

        public bool SaveData(DataSet masterTable)
        {
            // Only the set's first table is saved; any others are ignored.
            dataLibrary.SaveTable(masterTable.Tables[0], "ProfitLossSetting");
            return true;
        }
    }
}
