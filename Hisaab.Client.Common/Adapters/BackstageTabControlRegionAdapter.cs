using Fluent;

namespace Hisaab.Client.Common.Adapters
{
    /// <summary>
    /// Shows a region's views (backstage tabs) as tabs of the BackstageTabControl, the active one selected.
    /// </summary>
    public class BackstageTabControlRegionAdapter : ItemsRegionAdapter<BackstageTabControl>
    {
    }
}
