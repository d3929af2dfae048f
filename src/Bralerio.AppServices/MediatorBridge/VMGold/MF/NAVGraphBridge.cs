/*
 * Supplies NAV graph data through IMFBrokerageBridge. GetData builds a NAVGraphBL for each call
 * and returns its table. Both SaveData overloads return false and GetDetailData returns null.
 */
using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class NAVGraphBridge : IMFBrokerageBridge
    {

        DataLib dataLibrary = null;

        #region Class Constructors

        public NAVGraphBridge(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }

        #endregion

        public Boolean SaveData(DataTable masterTable)
        {
            return false;
        }

        /// <summary>
        /// The parameter is typed object and forwarded unchanged to NAVGraphBL.GetData.
        /// </summary>
        public DataTable GetData(object tempNAVGraphTable)
        {
            NAVGraphBL navGraphBL = null;
            try
            {
                navGraphBL = new NAVGraphBL(dataLibrary);
                return navGraphBL.GetData(tempNAVGraphTable);
            }
            catch 
            {
                throw;
            }
            finally 
            {
                navGraphBL = null;
            }
        }


        /// <summary>
        /// Explicit implementation, visible only through an IMFBrokerageBridge reference. A caller
        /// holding a NAVGraphBridge-typed reference reaches the public SaveData(DataTable) instead.
        /// </summary>
        Boolean IMFBrokerageBridge.SaveData(DataSet masterTable)
        {
            return false;
        }

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }
    }
}
