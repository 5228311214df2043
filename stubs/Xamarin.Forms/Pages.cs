// Stand-in for Xamarin.Forms' pages and navigation: Application (Current, MainPage, Resources, the modal stack),
// Page (DisplayAlert, appearing/disappearing), ContentPage, NavigationPage (its stack, PushAsync, PopAsync,
// RemovePage), INavigation, and the platform-specific configuration the app sets (On<Android>(), On<iOS>()).
// The page a user sees is the top of the modal stack, else MainPage, followed down through NavigationPages. Whenever it
// changes, the old one gets SendDisappearing, the new one SendAppearing and one line `page: <type name>` is printed
// (Headless.Host).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Headless;

namespace Xamarin.Forms
{
    public interface IConfigPlatform { }
    public interface IConfigElement<out T> where T : Element { }
    public interface IPlatformElementConfiguration<out TPlatform, out TElement> : IConfigElement<TElement>
        where TPlatform : IConfigPlatform where TElement : Element
    {
    }

    sealed class PlatformConfiguration<TPlatform, TElement> : IPlatformElementConfiguration<TPlatform, TElement>
        where TPlatform : IConfigPlatform where TElement : Element
    {
        public PlatformConfiguration(TElement element) { Element = element; }
        public TElement Element { get; }
    }

    public class Application : Element
    {
        Page mainPage;
        internal readonly List<Page> ModalStack = new List<Page>();

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; set; }

        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();

        public Page MainPage
        {
            get => mainPage;
            set
            {
                // A null main page is accepted here and clears the shown page, whereas
                // Xamarin.Forms throws ArgumentNullException for it.
                if (mainPage == value) return;
                if (mainPage != null) RemoveLogicalChild(mainPage);
                // a new main page starts a new window on Android: the modal pages go with the old one
                foreach (Page modal in ModalStack) RemoveLogicalChild(modal);
                ModalStack.Clear();
                mainPage = value;
                if (value != null) AddLogicalChild(value);
                UpdateShownPage();
            }
        }

        public IPlatformElementConfiguration<T, Application> On<T>() where T : IConfigPlatform =>
            new PlatformConfiguration<T, Application>(this);

        internal Page ShownPage;

        internal void ResetMainPage()
        {
            if (mainPage != null) RemoveLogicalChild(mainPage);
            mainPage = null;
            ShownPage = null;
        }

        // the page the user sees now
        internal Page VisiblePage()
        {
            Page page = ModalStack.Count > 0 ? ModalStack[ModalStack.Count - 1] : MainPage;
            while (page is NavigationPage nav && nav.CurrentPage != null) page = nav.CurrentPage;
            return page;
        }

        internal void UpdateShownPage()
        {
            Page now = VisiblePage();
            if (now == ShownPage) return;
            Page before = ShownPage;
            ShownPage = now;
            before?.SendDisappearing();
            if (now != null) Host.PageShownNow(now);
        }

        internal void PushModal(Page page)
        {
            ModalStack.Add(page);
            AddLogicalChild(page);
            UpdateShownPage();
        }

        internal Page PopModal()
        {
            if (ModalStack.Count == 0) throw new InvalidOperationException("PopModalAsync failed because modal stack is currently empty.");
            Page page = ModalStack[ModalStack.Count - 1];
            ModalStack.RemoveAt(ModalStack.Count - 1);
            RemoveLogicalChild(page);
            UpdateShownPage();
            return page;
        }
    }

    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
        Task PushModalAsync(Page page);
        Task<Page> PopModalAsync();
        void RemovePage(Page page);
    }

    // the Navigation of any element: the NavigationPage that holds the element's page, and the application's modal stack
    sealed class NavigationProxy : INavigation
    {
        readonly Element owner;

        public NavigationProxy(Element owner) { this.owner = owner; }

        NavigationPage Stack()
        {
            for (Element e = owner; e != null; e = e.Parent)
                if (e is NavigationPage nav) return nav;
            return null;
        }

        NavigationPage RequireStack() => Stack()
            ?? throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");

        static Application App() => Application.Current ?? throw new InvalidOperationException("There is no Application.");

        // as in Forms, a page that is on no stack yet keeps what it pushes until a NavigationPage takes it
        readonly List<Page> pending = new List<Page>();

        internal void PushPending(NavigationPage stack)
        {
            foreach (Page page in pending) stack.PushAsync(page);
            pending.Clear();
        }

        public IReadOnlyList<Page> NavigationStack => Stack()?.Pages.ToList() ?? new List<Page>();
        public Task PushAsync(Page page) => PushAsync(page, true);

        public Task PushAsync(Page page, bool animated)
        {
            if (owner.Parent != null || !(owner is Page)) return RequireStack().PushAsync(page, animated);
            pending.Add(page);
            return Task.CompletedTask;
        }
        public Task<Page> PopAsync() => PopAsync(true);
        public Task<Page> PopAsync(bool animated) => RequireStack().PopAsync(animated);
        public void RemovePage(Page page) => RequireStack().RemovePage(page);

        public Task PushModalAsync(Page page)
        {
            App().PushModal(page);
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => Task.FromResult(App().PopModal());
    }

    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page), null);

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }

        // what the platform calls when the page comes into view and when it leaves it
        public void SendAppearing() => OnAppearing();
        public void SendDisappearing() => OnDisappearing();

        public Task DisplayAlert(string title, string message, string cancel) =>
            Host.Alert(title, message, null, cancel);

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel) =>
            Host.Alert(title, message, accept, cancel);

        public IPlatformElementConfiguration<T, Page> On<T>() where T : IConfigPlatform => new PlatformConfiguration<T, Page>(this);
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage), null,
            propertyChanged: (b, o, n) => { b.AsElement().RemoveLogicalChild((Element)o); b.AsElement().AddLogicalChild((Element)n); });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class NavigationPage : Page
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);

        internal readonly List<Page> Pages = new List<Page>();

        public NavigationPage(Page root)
        {
            Push(root);
        }

        public Page CurrentPage => Pages.Count == 0 ? null : Pages[Pages.Count - 1];
        public Page RootPage => Pages.Count == 0 ? null : Pages[0];

        public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);
        public static bool GetHasNavigationBar(BindableObject page) => (bool)page.GetValue(HasNavigationBarProperty);

        void Push(Page page)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            if (Pages.Contains(page)) throw new InvalidOperationException("Page must not already be contained in the NavigationPage.");
            Pages.Add(page);
            AddLogicalChild(page);
            ((NavigationProxy)page.Navigation).PushPending(this);
        }

        public Task PushAsync(Page page) => PushAsync(page, true);

        public Task PushAsync(Page page, bool animated)
        {
            Push(page);
            Application.Current?.UpdateShownPage();
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync() => PopAsync(true);

        public Task<Page> PopAsync(bool animated)
        {
            if (Pages.Count <= 1) return Task.FromResult<Page>(null);
            Page page = CurrentPage;
            Pages.Remove(page);
            RemoveLogicalChild(page);
            Application.Current?.UpdateShownPage();
            return Task.FromResult(page);
        }

        // as in Forms: removing the page on top starts a pop of the page on top, which Android carries out after the
        // caller's work (the transition); the root page cannot go while it is the only one
        internal void RemovePage(Page page)
        {
            if (page == CurrentPage && page == RootPage)
                throw new InvalidOperationException("Cannot remove root page when it is also the currently displayed page.");
            if (page == CurrentPage)
            {
                Device.BeginInvokeOnMainThread(() => PopAsync());
                return;
            }
            if (!Pages.Contains(page)) throw new ArgumentException("Page to remove must be contained on this Navigation Page");
            Pages.Remove(page);
            RemoveLogicalChild(page);
        }
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    public sealed class Android : IConfigPlatform { }
    public sealed class iOS : IConfigPlatform { }
}

namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
    using FormsElement = Xamarin.Forms.Application;

    public enum WindowSoftInputModeAdjust { Pan, Resize, Unspecified }

    public static class Application
    {
        public static readonly BindableProperty WindowSoftInputModeAdjustProperty = BindableProperty.CreateAttached(
            "WindowSoftInputModeAdjust", typeof(WindowSoftInputModeAdjust), typeof(FormsElement), WindowSoftInputModeAdjust.Pan);

        public static IPlatformElementConfiguration<Android, FormsElement> UseWindowSoftInputModeAdjust(
            this IPlatformElementConfiguration<Android, FormsElement> config, WindowSoftInputModeAdjust value)
        {
            ((PlatformConfiguration<Android, FormsElement>)config).Element.SetValue(WindowSoftInputModeAdjustProperty, value);
            return config;
        }
    }
}

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
    using FormsElement = Xamarin.Forms.Page;

    public static class Page
    {
        public static readonly BindableProperty UseSafeAreaProperty = BindableProperty.CreateAttached(
            "UseSafeArea", typeof(bool), typeof(FormsElement), false);

        public static IPlatformElementConfiguration<iOS, FormsElement> SetUseSafeArea(
            this IPlatformElementConfiguration<iOS, FormsElement> config, bool value)
        {
            ((PlatformConfiguration<iOS, FormsElement>)config).Element.SetValue(UseSafeAreaProperty, value);
            return config;
        }
    }
}
