/*
 * Declares a single report call that returns a global summary and takes no user argument.
 */
using Hisaab.Business.Entities;

namespace Hisaab.Business.Interfaces
{
    public interface IReportsManager
    {
        SummaryReport GetGlobalSummary();
    }
}
