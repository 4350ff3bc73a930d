// Stand-in for Xamarin.Forms' Android platform (no Android workload here): the activity that loads
// the app, and Forms.Init with the platform services that Xamarin.Forms needs before an App exists.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        /// <summary>
        /// This stub only sets Application.Current, while the real FormsAppCompatActivity also
        /// renders the app's MainPage inside the activity.
        /// </summary>
        protected void LoadApplication(Application application) => Application.Current = application;
    }
}

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class PlatformServices : IPlatformServices
        {
            public string RuntimePlatform => Device.Android;
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
            /// <summary>
            /// The action runs at once on the calling thread here, unlike Android, which posts it
            /// to the main thread's queue.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();
            public System.Reflection.Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public Color GetNamedColor(string name) => Color.Default;
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
                size == NamedSize.Micro ? 10 : size == NamedSize.Medium ? 17 : size == NamedSize.Large ? 22 : 14;
            public Ticker CreateTicker() => throw new NotSupportedException();
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => throw new NotSupportedException();
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
            public void QuitApplication() => throw new NotSupportedException();
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        }
    }
}
