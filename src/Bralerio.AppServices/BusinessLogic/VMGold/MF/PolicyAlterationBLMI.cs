using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Alterations of policies (premium, premium frequency, sum assured, status)
    /// </summary>
    public class PolicyAlterationBLMI
    {
        DataLib dataLibrary = null;

        public PolicyAlterationBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Alterations of a PolicyID, in date order
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT a.AlterationID, a.PolicyID, p.PolicyNo, a.AlterationDate, a.FieldName, a.OldValue, a.NewValue
                FROM PolicyAlteration a JOIN Policy p ON p.PolicyID = a.PolicyID
                WHERE (@PolicyID IS NULL OR a.PolicyID = @PolicyID) ORDER BY p.PolicyNo, a.AlterationDate, a.AlterationID", filterBy as IDictionary);
        }

        /// <summary>
        /// Records the alterations of the first table and applies each new one's NewValue to the
        /// policy column its FieldName names, in one transaction
        /// </summary>
        public bool SaveData(DataSet scheduleDataSet)
        {
            DataTable alterations = scheduleDataSet.Tables[0];
            DataTable added = alterations.GetChanges(DataRowState.Added);
            dataLibrary.InTransaction(() => dataLibrary.SaveTable(alterations, "PolicyAlteration")
                + (added == null ? 0 : dataLibrary.ExecuteNonQuery(@"UPDATE Policy SET
                    Premium = CASE @FieldName WHEN 'Premium' THEN CAST(@NewValue AS REAL) ELSE Premium END,
                    PremiumFrequency = CASE @FieldName WHEN 'PremiumFrequency' THEN CAST(@NewValue AS INTEGER) ELSE PremiumFrequency END,
                    SumAssured = CASE @FieldName WHEN 'SumAssured' THEN CAST(@NewValue AS REAL) ELSE SumAssured END,
                    Status = CASE @FieldName WHEN 'Status' THEN @NewValue ELSE Status END
                    WHERE PolicyID = @PolicyID", added)));
            return true;
        }
    }
}
