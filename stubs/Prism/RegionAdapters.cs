// Stand-in for Prism 4's region adapters (Microsoft.Practices.Prism.Regions, not served): each creates the region
// for a control and shows the region's views in it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }

    public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
    {
        public IRegion Initialize(object regionTarget, string regionName)
        {
            var region = CreateRegion(regionName);
            Adapt(region, (T)regionTarget);
            return region;
        }

        protected virtual IRegion CreateRegion(string regionName)
        {
            return new Region(regionName);
        }

        protected abstract void Adapt(IRegion region, T regionTarget);
    }

    /// <summary>
    /// The adapter for each control type; a control gets the one registered for its type or nearest base type.
    /// </summary>
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> _mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            _mappings[controlType] = adapter;
        }

        public IRegionAdapter GetMapping(Type controlType)
        {
            for (var type = controlType; type != null; type = type.BaseType)
            {
                IRegionAdapter adapter;
                if (_mappings.TryGetValue(type, out adapter))
                {
                    return adapter;
                }
            }

            throw new KeyNotFoundException("No region adapter is mapped for " + controlType + ".");
        }
    }

    /// <summary>
    /// Shows the active view as the content; the first view added is activated when none is active.
    /// </summary>
    public class ContentControlRegionAdapter : RegionAdapterBase<ContentControl>
    {
        protected override void Adapt(IRegion region, ContentControl regionTarget)
        {
            region.ActiveViews.CollectionChanged += (sender, e) => regionTarget.Content = region.ActiveViews.LastOrDefault();
            region.Views.CollectionChanged += (sender, e) =>
            {
                if (e.NewItems != null && region.ActiveViews.Count == 0)
                {
                    region.Activate(e.NewItems[0]);
                }
            };
        }
    }

    /// <summary>
    /// Shows every view as an item; all of them are active.
    /// </summary>
    public class ItemsControlRegionAdapter : RegionAdapterBase<ItemsControl>
    {
        protected override IRegion CreateRegion(string regionName)
        {
            return new Region(regionName, true);
        }

        protected override void Adapt(IRegion region, ItemsControl regionTarget)
        {
            regionTarget.ItemsSource = region.Views;
        }
    }

    /// <summary>
    /// Shows every view as an item and keeps the selected item and the active view the same.
    /// </summary>
    public class SelectorRegionAdapter : RegionAdapterBase<Selector>
    {
        protected override void Adapt(IRegion region, Selector regionTarget)
        {
            regionTarget.ItemsSource = region.Views;
            region.ActiveViews.CollectionChanged += (sender, e) => regionTarget.SelectedItem = region.ActiveViews.LastOrDefault();
            regionTarget.SelectionChanged += (sender, e) =>
            {
                if (e.OriginalSource == regionTarget && regionTarget.SelectedItem != null)
                {
                    region.Activate(regionTarget.SelectedItem);
                }
            };
        }
    }
}
