/*
 * Routes special brokerage reads and saves to SpecialBrokerageBL. GetData and SaveData(DataTable)
 * each build a new business object on the stored DataLib, pass their argument on and return what
 * it gives back. The DataSet save is an explicit interface member, reachable only through an
 * IMiscellaneousBridgeExtended reference, and it returns false; GetDetailData returns null.
 */
#region Namespace Inclusions

using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared.DataAccess;

#endregion
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    #region SpecialBrokerageMB
    public class SpecialBrokerageMB : IMiscellaneousBridgeExtended
    {
        #region Private Variables

        DataLib dataLibrary = null;
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructor i.e to initialize dataLib
        /// </summary>
        /// <param name="dataLib"></param>
        public SpecialBrokerageMB(DataLib dataLib)
            : base()
        {
            // Every business object this bridge creates is built from this DataLib.
            this.dataLibrary = dataLib;
        }
        #endregion

        #region ISpecialBrokerage Implementation

        public bool SaveData(System.Data.DataTable masterTable)
        {
            SpecialBrokerageBL specialBrokerageBL = null;
            try
            {
                specialBrokerageBL = new SpecialBrokerageBL(dataLibrary);
                // Saves from a single table, which reaches SpecialBrokerageBL as given.
                return specialBrokerageBL.SaveData(masterTable);
            }
            catch
            {
                // Failures from construction or from the save propagate unchanged.
                throw;
            }
            finally
            {
                specialBrokerageBL = null;
            }
        }

        #endregion

        #region ISpecialBrokerage Implementation

        public DataTable GetData(object filterBy)
        {
            SpecialBrokerageBL specialBrokerageBL = null;
            try
            {
                specialBrokerageBL = new SpecialBrokerageBL(dataLibrary);
                // A new business object per call, so a read shares no business object with an
                // earlier save on the same bridge.
                return specialBrokerageBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                specialBrokerageBL = null;
            }
        }

        /// <summary>
        /// Because this is an explicit implementation, a caller holding the class type sees only
        /// the DataTable overload of SaveData.
        /// </summary>
        bool IMiscellaneousBridgeExtended.SaveData(DataSet detailData)
        {
            return false;
        }

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }
        #endregion
    }
    #endregion
}
