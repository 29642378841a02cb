// Stand-in for Prism 4's region manager (Microsoft.Practices.Prism.Regions, not served): regions declared in XAML
// with RegionManager.RegionName, views registered with a region, and navigation to views that the container
// resolves by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommonServiceLocator;
using Unity;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        /// <summary>
        /// Shows in the region the view registered in the container as object under the URI's name (the part
        /// before '?'), reusing a view of the region that is the navigation target, and passes the query on in
        /// the NavigationContext. The callback gets Result true, or false and the Error.
        /// </summary>
        void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback = null);
    }

    public class RegionManager : IRegionManager
    {
        /// <summary>
        /// Declares a region on a control, under this name.
        /// </summary>
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager));

        private readonly IUnityContainer _container;
        private readonly RegionCollection _regions = new RegionCollection();

        public RegionManager(IUnityContainer container)
        {
            _container = container;
        }

        public IRegionCollection Regions
        {
            get { return _regions; }
        }

        public static string GetRegionName(DependencyObject element)
        {
            return (string)element.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject element, string value)
        {
            element.SetValue(RegionNameProperty, value);
        }

        public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback = null)
        {
            var context = new NavigationContext(source);
            try
            {
                var region = Regions[regionName];
                var name = source.OriginalString.Split('?')[0];
                var registration = _container.Registrations.FirstOrDefault(r => r.RegisteredType == typeof(object) && r.Name == name);
                if (registration == null)
                {
                    throw new InvalidOperationException("No view is registered under the name " + name + ".");
                }

                var view = region.Views.FirstOrDefault(v => v.GetType() == registration.MappedToType && Aware(v).All(a => a.IsNavigationTarget(context)))
                    ?? _container.Resolve<object>(name);
                foreach (var active in region.ActiveViews.Where(v => v != view).ToList())
                {
                    foreach (var aware in Aware(active))
                    {
                        aware.OnNavigatedFrom(context);
                    }
                }

                if (!region.Views.Contains(view))
                {
                    region.Add(view, name);
                }

                region.Activate(view);
                foreach (var aware in Aware(view))
                {
                    aware.OnNavigatedTo(context);
                }
            }
            catch (Exception ex)
            {
                navigationCallback?.Invoke(new NavigationResult(false, ex));
                return;
            }

            navigationCallback?.Invoke(new NavigationResult(true));
        }

        /// <summary>
        /// Creates a region for each control under root (in the logical tree) that declares one, through the
        /// adapter mapped to the control's type.
        /// </summary>
        internal void CreateRegions(DependencyObject root, RegionAdapterMappings mappings)
        {
            var targets = new List<DependencyObject>();
            Collect(root, targets);
            foreach (var target in targets)
            {
                _regions.Add(mappings.GetMapping(target.GetType()).Initialize(target, GetRegionName(target)));
            }
        }

        private static void Collect(DependencyObject element, List<DependencyObject> targets)
        {
            if (GetRegionName(element) != null)
            {
                targets.Add(element);
            }

            foreach (var child in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>())
            {
                Collect(child, targets);
            }
        }

        private static IEnumerable<INavigationAware> Aware(object view)
        {
            return Region.WithDataContext(view).OfType<INavigationAware>();
        }
    }

    public static class RegionManagerExtensions
    {
        /// <summary>
        /// Adds a view of the type, resolved through the service locator, to the region now if it exists, else as
        /// soon as it is created.
        /// </summary>
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Type viewType)
        {
            Action<IRegion> add = region => region.Add(ServiceLocator.Current.GetInstance(viewType));
            if (regionManager.Regions.ContainsRegionWithName(regionName))
            {
                add(regionManager.Regions[regionName]);
            }
            else
            {
                regionManager.Regions.CollectionChanged += (sender, e) =>
                {
                    foreach (var region in (e.NewItems ?? new object[0]).Cast<IRegion>().Where(r => r.Name == regionName))
                    {
                        add(region);
                    }
                };
            }

            return regionManager;
        }
    }
}
