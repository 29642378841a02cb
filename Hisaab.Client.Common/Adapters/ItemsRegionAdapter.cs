using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Regions;

namespace Hisaab.Client.Common.Adapters
{
    /// <summary>
    /// Adds each view of the region to the control's items, after those declared in XAML, in the container that
    /// Wrap gives it; where the control is a Selector, the selected item and the active view are kept the same.
    /// </summary>
    public abstract class ItemsRegionAdapter<T> : RegionAdapterBase<T> where T : ItemsControl
    {
        protected override void Adapt(IRegion region, T regionTarget)
        {
            var containers = new Dictionary<object, object>();
            region.Views.CollectionChanged += (sender, e) =>
            {
                foreach (var view in e.OldItems ?? new object[0])
                {
                    regionTarget.Items.Remove(containers[view]);
                    containers.Remove(view);
                }

                foreach (var view in e.NewItems ?? new object[0])
                {
                    regionTarget.Items.Add(containers[view] = Wrap(view));
                }
            };
            var selector = regionTarget as Selector;
            if (selector == null)
            {
                return;
            }

            region.ActiveViews.CollectionChanged += (sender, e) =>
            {
                var active = region.ActiveViews.LastOrDefault();
                if (active != null)
                {
                    selector.SelectedItem = containers[active];
                }
            };
            selector.SelectionChanged += (sender, e) =>
            {
                var view = containers.FirstOrDefault(c => c.Value == selector.SelectedItem).Key;
                if (e.OriginalSource == selector && view != null)
                {
                    region.Activate(view);
                }
            };
        }

        /// <summary>
        /// The item that shows the view in the control; the view itself by default.
        /// </summary>
        protected virtual object Wrap(object view)
        {
            return view;
        }
    }
}
