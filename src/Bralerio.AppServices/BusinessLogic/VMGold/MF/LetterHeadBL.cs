/*
 * Reads letterheads, all of them or the one of a LetterHeadID, in name order, and stores added,
 * edited or deleted letterhead rows through SaveTable.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Letterhead master
    /// </summary>
    public class LetterHeadBL
    {
        DataLib dataLibrary = null;

        public LetterHeadBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT LetterHeadID, LetterHeadName, Address, Phone, Email FROM LetterHead
                WHERE (@LetterHeadID IS NULL OR LetterHeadID = @LetterHeadID) ORDER BY LetterHeadName", filterBy as IDictionary);
        }

        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.SaveTable(masterTable, "LetterHead");
            // The result is true whenever SaveTable returns, so it carries no count of stored
            // rows.
            return true;
        }
    }
}
