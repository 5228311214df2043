// Stand-in for Xamarin.Forms' Device, DependencyService, [assembly: Dependency] and [assembly: ExportRenderer],
// and the headless host that plays the platform's part.
//
// Device.RuntimePlatform is Android. All UI work runs on one UI dispatcher, a SynchronizationContext: work posted by
// Device.BeginInvokeOnMainThread, the continuations of async handlers, alert answers. It counts the async void methods
// that are running (OperationStarted/OperationCompleted), so "idle" means: nothing queued and no async void handler
// still running. Xamarin.Forms.Headless.Host is the platform side for hosts and tests (not a Forms API): run an action
// on the dispatcher and pump it until idle, pump until a condition holds, queue the answers of the next dialogs,
// read the lines shown to the user, the page on screen, the PageShown hook and the exported renderers, and Reset().
// Xamarin.Forms.Forms (Init, Context) belongs to the platform assembly (Xamarin.Forms.Platform.Android), not here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Headless;

namespace Xamarin.Forms
{
    public static class Device
    {
        public const string iOS = "iOS";
        public const string Android = "Android";

        public static string RuntimePlatform => Android;

        public static void BeginInvokeOnMainThread(Action action) => Host.Dispatcher.Post(_ => action(), null);

        // shown to the user as the system opening the link (browser, dialler, mail)
        public static void OpenUri(Uri uri) => Host.Show("open: " + uri);

        // Android's sizes in scaled pixels
        public static double GetNamedSize(NamedSize size, Type targetElementType)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }
    }

    public enum DependencyFetchTarget { GlobalInstance, NewInstance }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type implementorType) { Implementor = implementorType; }
        public Type Implementor { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : Attribute
    {
        public ExportRendererAttribute(Type handler, Type target)
        {
            HandlerType = handler;
            TargetType = target;
        }

        public Type HandlerType { get; }
        public Type TargetType { get; }
    }

    // the platform services: types registered by Register<T>() or by [assembly: Dependency] in any loaded assembly
    public static class DependencyService
    {
        static readonly List<Type> types = new List<Type>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
        static readonly Dictionary<Type, object> globals = new Dictionary<Type, object>();

        public static void Register<T>() where T : class
        {
            lock (types) if (!types.Contains(typeof(T))) types.Add(typeof(T));
        }

        public static T Get<T>(DependencyFetchTarget fetchTarget = DependencyFetchTarget.GlobalInstance) where T : class
        {
            lock (types)
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if (scanned.Add(a))
                        foreach (DependencyAttribute d in a.GetCustomAttributes<DependencyAttribute>())
                            if (!types.Contains(d.Implementor)) types.Add(d.Implementor);
                Type impl = types.FirstOrDefault(t => typeof(T).IsAssignableFrom(t));
                if (impl == null) return null;
                if (fetchTarget == DependencyFetchTarget.NewInstance) return (T)Activator.CreateInstance(impl, true);
                if (!globals.TryGetValue(impl, out object instance))
                    globals[impl] = instance = Activator.CreateInstance(impl, true);
                return (T)instance;
            }
        }
    }
}

namespace Xamarin.Forms.Headless
{
    // The one UI dispatcher. Whoever pumps it is the UI thread for that time.
    public sealed class UiDispatcher : SynchronizationContext
    {
        readonly object gate = new object();
        readonly Queue<(SendOrPostCallback, object)> queue = new Queue<(SendOrPostCallback, object)>();
        int running;
        Thread pumping;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (gate)
            {
                queue.Enqueue((d, state));
                Monitor.PulseAll(gate);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == pumping)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
        }

        public override void OperationStarted()
        {
            lock (gate) running++;
        }

        public override void OperationCompleted()
        {
            lock (gate)
            {
                running--;
                Monitor.PulseAll(gate);
            }
        }

        public override SynchronizationContext CreateCopy() => this;

        public bool IsIdle
        {
            get { lock (gate) return queue.Count == 0 && running <= 0; }
        }

        // runs queued work on this thread until the condition holds; false when the time is up first
        public bool RunUntil(Func<bool> condition, TimeSpan timeout)
        {
            SynchronizationContext before = Current;
            Thread pumpingBefore = pumping;
            SetSynchronizationContext(this);
            pumping = Thread.CurrentThread;
            DateTime deadline = DateTime.UtcNow + timeout;
            try
            {
                while (true)
                {
                    if (condition()) return true;
                    (SendOrPostCallback callback, object state) work;
                    lock (gate)
                    {
                        if (queue.Count == 0)
                        {
                            TimeSpan left = deadline - DateTime.UtcNow;
                            if (left <= TimeSpan.Zero) return false;
                            Monitor.Wait(gate, left < TimeSpan.FromMilliseconds(100) ? left : TimeSpan.FromMilliseconds(100));
                            continue;
                        }
                        work = queue.Dequeue();
                    }
                    work.callback(work.state);
                }
            }
            finally
            {
                pumping = pumpingBefore;
                SetSynchronizationContext(before);
            }
        }
    }

    // The platform's side of the headless app, for hosts (the example) and tests, from plain synchronous code.
    public static class Host
    {
        static readonly object gate = new object();
        static readonly List<string> lines = new List<string>();
        static readonly Queue<object> answers = new Queue<object>();

        public static UiDispatcher Dispatcher { get; private set; } = new UiDispatcher();

        // how long Run/RunUntilIdle/RunUntil wait before they throw TimeoutException
        public static TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        // raised when a page comes into view, before its SendAppearing (the Android stand-in makes its renderers here)
        public static event Action<Page> PageShown;

        // runs the action on the UI dispatcher, then pumps until idle
        public static void Run(Action action)
        {
            Dispatcher.Post(_ => action(), null);
            RunUntilIdle();
        }

        public static void RunUntilIdle() => RunUntil(() => Dispatcher.IsIdle);

        public static void RunUntil(Func<bool> condition)
        {
            if (!Dispatcher.RunUntil(condition, Timeout))
                throw new TimeoutException("The UI dispatcher did not get there within " + Timeout);
        }

        // the page on screen: the top of the modal stack, else MainPage, through its navigation stack
        public static Page CurrentPage => Application.Current?.VisiblePage();

        // the renderers the loaded assemblies export with [assembly: ExportRenderer]
        public static IReadOnlyList<ExportRendererAttribute> Renderers =>
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetCustomAttributes<ExportRendererAttribute>()).ToList();

        // the answer of the next dialog: the text of the button the user presses
        public static void Answer(string button)
        {
            lock (gate) answers.Enqueue(button);
        }

        // the answer of the next dialog: its accept button (an action sheet's first choice) or its cancel button
        public static void Answer(bool accept)
        {
            lock (gate) answers.Enqueue(accept);
        }

        // the lines shown to the user so far
        public static IReadOnlyList<string> Lines
        {
            get { lock (gate) return lines.ToList(); }
        }

        // the lines shown to the user so far, and forgets them
        public static IReadOnlyList<string> TakeLines()
        {
            lock (gate)
            {
                var taken = lines.ToList();
                lines.Clear();
                return taken;
            }
        }

        // forgets the app's pages, the queued answers and work, and the lines shown: a fresh start for the next test
        public static void Reset()
        {
            Application app = Application.Current;
            if (app != null)
            {
                app.ModalStack.Clear();
                app.ResetMainPage();
            }
            lock (gate)
            {
                answers.Clear();
                lines.Clear();
            }
            Dispatcher = new UiDispatcher();
        }

        // one line of what the user sees
        public static void Show(string line)
        {
            lock (gate) lines.Add(line);
            Console.WriteLine(line);
        }

        internal static void PageShownNow(Page page)
        {
            Show("page: " + page.GetType().Name);
            PageShown?.Invoke(page);
            page.SendAppearing();
        }

        // A dialog: the queued answer or the default (accept, else the first choice, else cancel), shown as one line.
        // The user's press arrives on the UI dispatcher, after the work that opened the dialog.
        public static Task<string> Dialog(string kind, string title, string message, string accept, string cancel, params string[] choices)
        {
            object queued = null;
            lock (gate) if (answers.Count > 0) queued = answers.Dequeue();
            string first = accept ?? (choices.Length > 0 ? choices[0] : null);
            string answer = queued is bool b ? (b ? first ?? cancel : cancel) : (string)queued ?? first ?? cancel;
            string shown = kind + ": " + title;
            if (message != null) shown += " | " + message;
            if (choices.Length > 0) shown += " | " + string.Join(", ", choices);
            Show(shown + " -> " + answer);
            var pressed = new TaskCompletionSource<string>();
            Dispatcher.Post(_ => pressed.SetResult(answer), null);
            return pressed.Task;
        }

        internal static async Task<bool> Alert(string title, string message, string accept, string cancel)
        {
            string answer = await Dialog("alert", title, message, accept, cancel);
            return accept != null && answer == accept;
        }
    }
}
