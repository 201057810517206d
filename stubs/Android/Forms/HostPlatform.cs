// Stand-in for the Xamarin.Forms Android platform: it shows the application's pages as a device
// does. Pages get Appearing/Disappearing when the main page is set, a navigation page pushes or
// pops, a modal page is pushed or popped, and the flyout's detail changes; each shown element
// gets the renderer registered for it; alerts are answered as a person would; Android's back key
// goes to the shown page, which pops itself when it is a modal page and doesn't handle it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }

        void SetElement(VisualElement element);
    }

    public class HostPlatform : INavigation
    {
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _realizedItems = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        readonly Context _context;
        readonly List<Page> _modals = new List<Page>();
        readonly HashSet<Page> _hooked = new HashSet<Page>();
        readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> _renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();
        List<Page> _shown = new List<Page>();

        HostPlatform(Context context, Application application)
        {
            _context = context;
            Application = application;
            application.NavigationProxy.Inner = this;
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage)) Refresh();
            };
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlert);
            Refresh();
        }

        /// <summary>The platform of the activity that loaded an application last.</summary>
        public static HostPlatform Current { get; private set; }

        /// <summary>How the person answers an alert: true for its accept button.</summary>
        public static Func<AlertArguments, bool> AnswerAlert { get; set; } = alert => true;

        /// <summary>Every alert shown, as "title: message", newest last.</summary>
        public static List<string> Alerts { get; } = new List<string>();

        public Application Application { get; }

        /// <summary>The pages on screen, outermost first.</summary>
        public IReadOnlyList<Page> ShownPages => _shown;

        internal static void Start(Context context, Application application)
        {
            Current?.Stop();
            Current = new HostPlatform(context, application);
        }

        void Stop()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            foreach (var page in Enumerable.Reverse(_shown)) page.SendDisappearing();
            _shown.Clear();
        }

        public IVisualElementRenderer GetRenderer(VisualElement element) => _renderers.TryGetValue(element, out var renderer) ? renderer : null;

        void OnAlert(Page page, AlertArguments alert)
        {
            var text = string.IsNullOrEmpty(alert.Title) ? alert.Message : alert.Title + ": " + alert.Message;
            lock (Alerts) Alerts.Add(text);
            Console.WriteLine("[alert] " + text);
            Looper.MainLooper.Post(() => alert.SetResult(AnswerAlert(alert)));
        }

        /// <summary>Brings what is on screen in line with the pages: Disappearing for the pages no
        /// longer shown, then renderers and Appearing for the new ones.</summary>
        void Refresh()
        {
            if (!Looper.MainLooper.IsCurrentThread)
            {
                Looper.MainLooper.Post(Refresh);
                return;
            }
            var visible = new List<Page>();
            Collect(_modals.Count > 0 ? _modals[_modals.Count - 1] : Application.MainPage, visible);
            foreach (var page in Enumerable.Reverse(_shown).Where(page => !visible.Contains(page)).ToList())
                page.SendDisappearing();
            var shown = _shown;
            _shown = visible;
            foreach (var page in visible.Where(page => !shown.Contains(page)))
            {
                page.IsPlatformEnabled = true;
                foreach (var element in Elements(page, false).OfType<VisualElement>())
                    CreateRenderer(element);
                page.SendAppearing();
            }
        }

        void Collect(Page page, List<Page> pages)
        {
            if (page == null) return;
            pages.Add(page);
            Hook(page);
            if (page is NavigationPage navigationPage)
                Collect(((INavigationPageController)navigationPage).Pages.LastOrDefault(), pages); // the top of the stack, as the Android renderer shows (CurrentPage lags for pages pushed before the root was placed)
            else if (page is FlyoutPage flyoutPage)
            {
                Collect(flyoutPage.Flyout, pages);
                Collect(flyoutPage.Detail, pages);
            }
        }

        void Hook(Page page)
        {
            if (!_hooked.Add(page)) return;
            EventHandler<NavigationRequestedEventArgs> changed = (sender, e) => Looper.MainLooper.Post(Refresh);
            if (page is INavigationPageController navigation)
            {
                navigation.PushRequested += changed;
                navigation.PopRequested += changed;
                navigation.PopToRootRequested += changed;
                navigation.RemovePageRequested += changed;
            }
            else if (page is FlyoutPage)
                page.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(FlyoutPage.Detail)) Looper.MainLooper.Post(Refresh);
                };
        }

        void CreateRenderer(VisualElement element)
        {
            if (_renderers.TryGetValue(element, out _)) return;
            var type = Registrar.Registered.GetHandlerTypeForObject(element);
            if (type == null || !typeof(IVisualElementRenderer).IsAssignableFrom(type)) return;
            var renderer = (IVisualElementRenderer)Activator.CreateInstance(type, _context);
            _renderers.Add(element, renderer);
            renderer.SetElement(element);
        }

        /// <summary>The (visible) elements of a page in order, the items of collections included
        /// (made from their templates, the current one only for a carousel); child pages apart.</summary>
        public static IEnumerable<Element> Elements(Element root, bool visibleOnly = true)
        {
            if (visibleOnly && root is VisualElement visual && !visual.IsVisible) yield break;
            yield return root;
            IEnumerable<Element> children = ((IElementController)root).LogicalChildren;
            if (root is ItemsView itemsView) children = children.Concat(Items(itemsView));
            else if (root is ListView listView) children = children.Concat(Cells(listView));
            foreach (var child in children.Where(child => !(child is Page)).ToList())
                foreach (var element in Elements(child, visibleOnly))
                    yield return element;
        }

        static IEnumerable<Element> Items(ItemsView itemsView)
        {
            var items = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (itemsView is CarouselView carousel) items = items.Skip(carousel.Position).Take(1).ToList();
            var realized = _realizedItems.GetOrCreateValue(itemsView);
            foreach (var item in items)
            {
                if (!realized.TryGetValue(item, out var view))
                {
                    view = (View)Template(itemsView.ItemTemplate, item, itemsView).CreateContent();
                    view.BindingContext = item;
                    view.Parent = itemsView;
                    realized[item] = view;
                }
                yield return view;
            }
        }

        static IEnumerable<Element> Cells(ListView listView)
        {
            foreach (var item in listView.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                var content = Template(listView.ItemTemplate, item, listView)?.CreateContent();
                var cell = content as Cell ?? new TextCell { Text = item?.ToString() };
                cell.BindingContext = item;
                cell.Parent = listView;
                yield return cell;
            }
        }

        static DataTemplate Template(DataTemplate template, object item, BindableObject container)
        {
            return template is DataTemplateSelector selector ? selector.SelectTemplate(item, container) : template;
        }

        /// <summary>What the screen shows: each shown page's title and the texts of its labels and buttons.</summary>
        public string Describe()
        {
            var text = new StringBuilder();
            foreach (var page in _shown.Where(page => !(page is NavigationPage || page is FlyoutPage)))
            {
                text.AppendLine("== " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? string.Empty : ": " + page.Title));
                foreach (var element in Elements(page))
                {
                    var shown = element is Label label ? label.Text : element is Button button ? (string.IsNullOrEmpty(button.Text) ? null : "[" + button.Text + "]") : element is TextCell cell ? cell.Text : null;
                    if (!string.IsNullOrEmpty(shown)) text.AppendLine("   " + shown);
                }
            }
            return text.ToString();
        }

        /// <summary>The person presses Android's back key: the top modal page, else the main page, gets
        /// it; false when nothing handled it (the activity would then close).</summary>
        public bool SendBackButtonPressed()
        {
            var page = _modals.Count > 0 ? _modals[_modals.Count - 1] : Application.MainPage;
            return page?.SendBackButtonPressed() ?? false;
        }

        #region INavigation: the modal pages of the application

        public IReadOnlyList<Page> ModalStack => _modals.ToList();

        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        public Task PushModalAsync(Page page) => PushModalAsync(page, true);

        public Task PushModalAsync(Page page, bool animated)
        {
            _modals.Add(page);
            Refresh();
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        public Task<Page> PopModalAsync(bool animated)
        {
            if (_modals.Count == 0) throw new InvalidOperationException("No modal page to pop");
            var page = _modals[_modals.Count - 1];
            _modals.RemoveAt(_modals.Count - 1);
            Refresh();
            return Task.FromResult(page);
        }

        public void InsertPageBefore(Page page, Page before) => throw new InvalidOperationException("InsertPageBefore is not supported globally on Android, please use a NavigationPage.");

        public Task<Page> PopAsync() => PopAsync(true);

        public Task<Page> PopAsync(bool animated) => throw new InvalidOperationException("PopAsync is not supported globally on Android, please use a NavigationPage.");

        public Task PopToRootAsync() => PopToRootAsync(true);

        public Task PopToRootAsync(bool animated) => throw new InvalidOperationException("PopToRootAsync is not supported globally on Android, please use a NavigationPage.");

        public Task PushAsync(Page page) => PushAsync(page, true);

        public Task PushAsync(Page page, bool animated) => throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");

        public void RemovePage(Page page) => throw new InvalidOperationException("RemovePage is not supported globally on Android, please use a NavigationPage.");

        #endregion
    }
}
