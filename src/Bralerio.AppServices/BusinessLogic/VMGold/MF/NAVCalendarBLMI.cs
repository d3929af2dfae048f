/*
 * Inherits the NAV calendar queries of NAVCalendarBL unchanged, adding nothing.
 */
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class NAVCalendarBLMI : NAVCalendarBL
    {
        public NAVCalendarBLMI(DataLib dataLib) : base(dataLib) { }
    }
}
