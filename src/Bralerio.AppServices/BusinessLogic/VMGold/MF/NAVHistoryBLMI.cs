/*
 * Inherits the scheme and NAV history query of NAVHistoryBL unchanged.
 */
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class NAVHistoryBLMI : NAVHistoryBL
    {
        public NAVHistoryBLMI(DataLib dataLib) : base(dataLib) { }
    }
}
