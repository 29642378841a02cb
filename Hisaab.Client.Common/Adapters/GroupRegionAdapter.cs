using Fluent;
using Microsoft.Practices.Prism.Regions;

namespace Hisaab.Client.Common.Adapters
{
    /// <summary>
    /// Shows a region's views (ribbon buttons) as items of a RibbonGroupBox; all of them are active.
    /// </summary>
    public class GroupRegionAdapter : ItemsRegionAdapter<RibbonGroupBox>
    {
        protected override IRegion CreateRegion(string regionName)
        {
            return new Region(regionName, true);
        }
    }
}
