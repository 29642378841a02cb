// Stand-in for Prism 4's regions (Microsoft.Practices.Prism.Regions, not served): a region holds views, some of
// them active; an adapter shows them in the control that declares the region.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Implemented by a view or its view model (DataContext) that takes part in navigation.
    /// </summary>
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        /// <summary>
        /// Whether this existing view is to be shown for the request, instead of a new one.
        /// </summary>
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    /// <summary>
    /// Implemented by a view or its view model; KeepAlive false removes the view from its region once deactivated.
    /// </summary>
    public interface IRegionMemberLifetime
    {
        bool KeepAlive { get; }
    }

    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            Uri = uri;
            var query = uri.OriginalString.IndexOf('?');
            Parameters = new UriQuery(query < 0 ? "" : uri.OriginalString.Substring(query));
        }

        public Uri Uri { get; private set; }

        public UriQuery Parameters { get; private set; }
    }

    public class NavigationResult
    {
        public NavigationResult(bool? result, Exception error = null)
        {
            Result = result;
            Error = error;
        }

        public bool? Result { get; private set; }

        public Exception Error { get; private set; }
    }

    public interface IRegion
    {
        string Name { get; }

        ObservableCollection<object> Views { get; }

        ObservableCollection<object> ActiveViews { get; }

        void Add(object view, string viewName = null);

        void Remove(object view);

        void Activate(object view);

        void Deactivate(object view);

        /// <summary>
        /// The view added under the name, or null.
        /// </summary>
        object GetView(string viewName);
    }

    /// <summary>
    /// A region with one active view at a time, or, with allActive (controls that show every view), all views
    /// active while they are in it. Activation is passed on to the view and its DataContext where they are
    /// IActiveAware.
    /// </summary>
    public class Region : IRegion
    {
        private readonly Dictionary<object, string> _names = new Dictionary<object, string>();
        private readonly bool _allActive;

        public Region(string name, bool allActive = false)
        {
            Name = name;
            _allActive = allActive;
            Views = new ObservableCollection<object>();
            ActiveViews = new ObservableCollection<object>();
        }

        public string Name { get; private set; }

        public ObservableCollection<object> Views { get; private set; }

        public ObservableCollection<object> ActiveViews { get; private set; }

        public void Add(object view, string viewName = null)
        {
            if (viewName != null)
            {
                _names[view] = viewName;
            }

            Views.Add(view);
            if (_allActive)
            {
                Activate(view);
            }
        }

        public void Remove(object view)
        {
            Deactivate(view);
            _names.Remove(view);
            Views.Remove(view);
        }

        public void Activate(object view)
        {
            if (ActiveViews.Contains(view))
            {
                return;
            }

            ActiveViews.Add(view);
            foreach (var aware in WithDataContext(view).OfType<IActiveAware>())
            {
                aware.IsActive = true;
            }

            foreach (var active in ActiveViews.Where(v => v != view && !_allActive).ToList())
            {
                Deactivate(active);
            }
        }

        public void Deactivate(object view)
        {
            if (!ActiveViews.Remove(view))
            {
                return;
            }

            foreach (var aware in WithDataContext(view).OfType<IActiveAware>())
            {
                aware.IsActive = false;
            }

            if (WithDataContext(view).OfType<IRegionMemberLifetime>().Any(l => !l.KeepAlive))
            {
                Remove(view);
            }
        }

        public object GetView(string viewName)
        {
            return _names.Where(n => n.Value == viewName).Select(n => n.Key).FirstOrDefault();
        }

        internal static IEnumerable<object> WithDataContext(object view)
        {
            yield return view;
            var element = view as FrameworkElement;
            if (element != null && element.DataContext != null && element.DataContext != view)
            {
                yield return element.DataContext;
            }
        }
    }

    public interface IRegionCollection : IEnumerable<IRegion>, INotifyCollectionChanged
    {
        /// <summary>
        /// The region of that name; KeyNotFoundException when there is none.
        /// </summary>
        IRegion this[string regionName] { get; }

        bool ContainsRegionWithName(string regionName);

        void Add(IRegion region);
    }

    internal class RegionCollection : ObservableCollection<IRegion>, IRegionCollection
    {
        public IRegion this[string regionName]
        {
            get
            {
                var region = this.FirstOrDefault(r => r.Name == regionName);
                if (region == null)
                {
                    throw new KeyNotFoundException("There is no region named " + regionName + ".");
                }

                return region;
            }
        }

        public bool ContainsRegionWithName(string regionName)
        {
            return this.Any(r => r.Name == regionName);
        }
    }
}
