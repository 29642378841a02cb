using Fluent;

namespace Hisaab.Client.Common.Adapters
{
    /// <summary>
    /// Shows a region's views (ribbon tabs) as tabs of the Ribbon, the active one selected.
    /// </summary>
    public class RibbonRegionAdapter : ItemsRegionAdapter<Ribbon>
    {
    }
}
