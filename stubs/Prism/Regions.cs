// Stand-in for Prism's regions: named places in the shell (RegionManager.RegionName on a ContentControl)
// that hold views; views are added, registered by type or reached by navigation, and
// those that are INavigationAware / IActiveAware (or whose view models are) are told so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prism.Ioc;
using Prism.Mvvm;

namespace Prism.Regions
{
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public object this[string key] => _entries.FirstOrDefault(e => e.Key == key).Value;

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Any(e => e.Key == key);

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class JournalEntry
    {
        public Uri Uri { get; set; }
    }

    public class NavigationJournal
    {
        public JournalEntry CurrentEntry { get; internal set; }
    }

    public class NavigationService
    {
        public NavigationJournal Journal { get; } = new NavigationJournal();
    }

    public class NavigationContext
    {
        public NavigationContext(NavigationService navigationService, Uri uri, NavigationParameters parameters = null)
        {
            NavigationService = navigationService;
            Uri = uri;
            Parameters = parameters ?? new NavigationParameters();
        }

        public NavigationService NavigationService { get; }

        public Uri Uri { get; }

        public NavigationParameters Parameters { get; }
    }

    public interface IRegion
    {
        string Name { get; }
        ObservableCollection<object> Views { get; }
        IEnumerable<object> ActiveViews { get; }
        NavigationService NavigationService { get; }
        void Activate(object view);
    }

    public class Region : IRegion
    {
        private readonly List<object> _active = new List<object>();
        private readonly List<ContentControl> _contentHosts = new List<ContentControl>();

        public Region(string name)
        {
            Name = name;
            NavigationService = new NavigationService();
        }

        public string Name { get; }

        public ObservableCollection<object> Views { get; } = new ObservableCollection<object>();

        public IEnumerable<object> ActiveViews => _active;

        public NavigationService NavigationService { get; }

        public void Add(object view)
        {
            // A view already in the region is skipped here; Prism's Region.Add throws
            // InvalidOperationException for it.
            if (!Views.Contains(view))
            {
                Views.Add(view);
            }
            if (_active.Count == 0)
            {
                Activate(view);
            }
        }

        public void Activate(object view)
        {
            foreach (var old in _active.Where(v => v != view).ToList())
            {
                _active.Remove(old);
                SetActive(old, false);
            }
            if (!_active.Contains(view))
            {
                _active.Add(view);
                SetActive(view, true);
            }
            _contentHosts.ForEach(Show);
        }

        /// <summary>Shows this region in a host: a ContentControl shows the active view.</summary>
        public void AttachHost(DependencyObject host)
        {
            // Only a ContentControl host is served, and its existing content is overwritten; Prism
            // also adapts ItemsControl and Selector hosts, and throws when a ContentControl
            // already has content.
            if (host is ContentControl contentControl)
            {
                _contentHosts.Add(contentControl);
                contentControl.IsVisibleChanged += (sender, e) => Show(contentControl);
                Show(contentControl);
            }
        }

        /// <summary>
        /// Shows the active view in a content host. A view shows in one place at a time (one view may
        /// be added to two regions): a visible host takes it from the host that holds it, a hidden one
        /// leaves it there.
        /// </summary>
        private void Show(ContentControl host)
        {
            var view = _active.FirstOrDefault();
            if ((view as FrameworkElement)?.Parent is ContentControl holder && holder != host)
            {
                if (!host.IsVisible)
                {
                    return;
                }
                holder.Content = null;
            }
            host.Content = view;
        }

        private static void SetActive(object view, bool active)
        {
            foreach (var target in new[] { view, (view as FrameworkElement)?.DataContext }.Distinct())
            {
                if (target is IActiveAware activeAware)
                {
                    activeAware.IsActive = active;
                }
            }
        }
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
        IRegionManager AddToRegion(string regionName, object view);
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
        void RequestNavigate(string regionName, string source);
        void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters);
    }

    public class RegionManager : IRegionManager, IRegionCollection
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        private readonly Dictionary<string, Region> _regions = new Dictionary<string, Region>();
        private readonly IContainerProvider _container;

        public RegionManager(IContainerProvider container)
        {
            _container = container;
            Current = this;
        }

        /// <summary>The shell's region manager, to which hosts marked with RegionName are attached.</summary>
        public static RegionManager Current { get; private set; }

        public static string GetRegionName(DependencyObject host) => (string)host.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject host, string value) => host.SetValue(RegionNameProperty, value);

        private static void OnRegionNameChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is string name)
            {
                // A host marked before any RegionManager exists is never attached, and two hosts
                // with one name share a region; Prism defers such hosts until a region manager is
                // found and refuses a duplicate region name.
                Current?.GetRegion(name).AttachHost(host);
            }
        }

        public IRegionCollection Regions => this;

        public IRegion this[string regionName] => GetRegion(regionName);

        /// <summary>
        /// Any name gets a region on first use; Prism's region collection throws
        /// KeyNotFoundException for a name that no host has registered.
        /// </summary>
        private Region GetRegion(string name)
        {
            if (!_regions.TryGetValue(name, out var region))
            {
                region = new Region(name);
                _regions[name] = region;
            }
            return region;
        }

        public IRegionManager AddToRegion(string regionName, object view)
        {
            GetRegion(regionName).Add(view);
            return this;
        }

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            var view = _container.Resolve(viewType);
            ViewModelLocationProvider.AutoWireViewModel(view);
            GetRegion(regionName).Add(view);
            return this;
        }

        public void RequestNavigate(string regionName, string source) => RequestNavigate(regionName, source, null);

        /// <summary>
        /// Moves the region to the view named by source: a view of the region that has that type name and
        /// accepts the navigation, else one made from the registration under that name. A source that names
        /// nothing leaves the region as it is.
        /// </summary>
        public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters)
        {
            if (string.IsNullOrEmpty(source))
            {
                return;
            }
            // Views and their hosts belong to the UI thread; a request from another thread runs there.
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.Invoke(() => RequestNavigate(regionName, source, navigationParameters));
                return;
            }
            var region = GetRegion(regionName);
            var context = new NavigationContext(region.NavigationService, new Uri(source, UriKind.RelativeOrAbsolute), navigationParameters);
            // Views are matched by short type name against the whole source, query included; Prism
            // also matches the full type name and moves a query string from the source into the
            // parameters.
            var view = region.Views.FirstOrDefault(v => v.GetType().Name == source && IsTarget(v, context));
            if (view == null)
            {
                try
                {
                    view = _container.Resolve(typeof(object), source);
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                ViewModelLocationProvider.AutoWireViewModel(view);
                region.Views.Add(view);
            }
            // Each active view is told it is left, the target too when it is shown already.
            foreach (var old in region.ActiveViews.ToList())
            {
                // Only INavigationAware is consulted; Prism first asks views and view models that
                // are IConfirmNavigationRequest, which may cancel the navigation.
                ForEachAware(old, a => a.OnNavigatedFrom(context));
            }
            region.Activate(view);
            ForEachAware(view, a => a.OnNavigatedTo(context));
            region.NavigationService.Journal.CurrentEntry = new JournalEntry { Uri = context.Uri };
        }

        private static bool IsTarget(object view, NavigationContext context)
        {
            var result = true;
            ForEachAware(view, a => result &= a.IsNavigationTarget(context));
            return result;
        }

        private static void ForEachAware(object view, Action<INavigationAware> action)
        {
            foreach (var target in new[] { view, (view as FrameworkElement)?.DataContext }.Distinct())
            {
                if (target is INavigationAware aware)
                {
                    action(aware);
                }
            }
        }
    }
}
