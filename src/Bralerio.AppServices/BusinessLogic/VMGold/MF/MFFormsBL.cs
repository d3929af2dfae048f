/*
 * Lists AMC forms with their type, name and file path, narrowed by AMC and FormType when given and
 * sorted by AMC then form name.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Forms of the AMCs
    /// </summary>
    public class MFFormsBL
    {
        DataLib dataLibrary = null;

        public MFFormsBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        public DataTable GetData(object filterBy)
        {
            // A null @AMC or @FormType makes its test true, so that filter drops out.
            return dataLibrary.GetDataTable(@"SELECT FormID, AMC, FormType, FormName, FilePath FROM MFForms
                WHERE (@AMC IS NULL OR AMC = @AMC) AND (@FormType IS NULL OR FormType = @FormType) ORDER BY AMC, FormName", filterBy as IDictionary);
        }
    }
}
