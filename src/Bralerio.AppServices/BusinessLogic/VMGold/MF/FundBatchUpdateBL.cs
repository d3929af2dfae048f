using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Batch update of schemes
    /// </summary>
    public class FundBatchUpdateBL
    {
        DataLib dataLibrary = null;

        public FundBatchUpdateBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Schemes of an AMC and a Category
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT SchemeID, SchemeName, AMC, Category, BenchmarkID, UpfrontRate, TrailRate FROM Scheme
                WHERE (@AMC IS NULL OR AMC = @AMC) AND (@Category IS NULL OR Category = @Category) ORDER BY SchemeName", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores the changed scheme rows of the first table
        /// </summary>
        public bool SaveData(DataSet detailData)
        {
            dataLibrary.SaveTable(detailData.Tables[0], "Scheme");
            return true;
        }
    }
}
