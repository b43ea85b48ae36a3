// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android, not served for net10): Forms.Init
// gives Xamarin.Forms a device (Device.PlatformServices, Device.Info: a phone with the stand-in display; no system
// resources) so Forms pages and bindings work without Android; renderers are plain views that hold their Forms
// element and native control; a page becomes a plain fragment holding it.
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static bool IsInitialized { get; private set; }
		public static Context Context { get; private set; }

		public static void Init(Context activity, Bundle bundle)
		{
			Context = activity;
			if (IsInitialized)
				return;
			Device.PlatformServices = new Xamarin.Forms.Platform.Android.AndroidPlatformServices();
			Device.Info = new Xamarin.Forms.Platform.Android.AndroidDeviceInfo();
			Device.SetIdiom(TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
			IsInitialized = true;
		}

		/// <summary>The system resources every Forms application reads when it is created: none here.</summary>
		private sealed class SystemResourcesProvider : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources() => new ResourceDictionary();
		}
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : Attribute
	{
		public ExportRendererAttribute(Type handler, Type target) { Handler = handler; Target = target; }
		public Type Handler { get; }
		public Type Target { get; }
	}
}

namespace Xamarin.Forms.Platform.Android
{
	/// <summary>Main thread work runs on the caller's thread; timers run on the thread pool; no app or browser can be opened.</summary>
	public class AndroidPlatformServices : IPlatformServices
	{
		private static readonly HttpClient Http = new HttpClient();

		public bool IsInvokeRequired => false;
		/// <summary>
		/// The theme is always light, unlike Xamarin.Forms on Android, which reads it from the
		/// device configuration.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;
		public string RuntimePlatform => Device.Android;
		/// <summary>
		/// The action runs before this call returns, unlike Xamarin.Forms on Android, which posts
		/// it to the UI thread's looper.
		/// </summary>
		public void BeginInvokeOnMainThread(Action action) => action();
		public Ticker CreateTicker() => new StandinTicker();
		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
		public string GetHash(string input) => GetMD5Hash(input);
		public string GetMD5Hash(string input)
		{
			var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
			var hash = new StringBuilder();
			foreach (var b in bytes) hash.Append(b.ToString("x2"));
			return hash.ToString();
		}
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
		{
			NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Large => 22, NamedSize.Title => 24, NamedSize.Subtitle => 16,
			NamedSize.Caption => 12, NamedSize.Header => 14, NamedSize.Body => 16, _ => 18,
		};
		public Color GetNamedColor(string name) => Color.Default;
		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Http.GetStreamAsync(uri, cancellationToken);
		public IIsolatedStorageFile GetUserStoreForApplication() => new StandinStorage();
		public void OpenUriAction(Uri uri) => global::Android.App.Application.Context?.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())));
		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Task.Run(async () =>
			{
				do await Task.Delay(interval);
				while (callback());
			});
		}
		public void QuitApplication() { }
		/// <summary>
		/// Every native size measures 0 by 0 here, unlike Xamarin.Forms on Android, which measures
		/// the native view.
		/// </summary>
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

		private sealed class StandinTicker : Ticker
		{
			private Timer _timer;
			protected override void EnableTimer() => _timer = new Timer(_ => SendSignals(), null, 16, 16);
			protected override void DisableTimer() { _timer?.Dispose(); _timer = null; }
		}

		/// <summary>The app's isolated storage: a folder under $SOLVONIX_DATA_DIR, else under the temporary directory.</summary>
		private sealed class StandinStorage : IIsolatedStorageFile
		{
			private static string Root => Path.Combine(Context.DataRoot, "isolated");
			private static string Full(string path) => Path.Combine(Root, path);
			public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
			public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
			public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
			public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
				return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
			}
		}
	}

	/// <summary>The stand-in phone: 1080x1920 pixels at density 2.625.</summary>
	public class AndroidDeviceInfo : DeviceInfo
	{
		public override Size PixelScreenSize => new Size(1080, 1920);
		public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);
		public override double ScalingFactor => 2.625;
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) : base(oldElement, newElement) { }
	}

	public interface IVisualElementRenderer
	{
		VisualElement Element { get; }
		void SetElement(VisualElement element);
	}

	/// <summary>A renderer: a plain view that holds its Forms element and tells itself of element and property changes.</summary>
	public abstract class VisualElementRenderer<TElement> : global::Android.Widget.FrameLayout, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer(Context context) : base(context) { }

		public TElement Element { get; private set; }
		VisualElement IVisualElementRenderer.Element => Element;

		public void SetElement(VisualElement element) => SetElement((TElement)element);

		public void SetElement(TElement element)
		{
			var old = Element;
			if (old != null) old.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null) element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged(new ElementChangedEventArgs<TElement>(old, element));
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
	{
		protected ViewRenderer(Context context) : base(context) { }

		public TNativeView Control { get; private set; }

		protected void SetNativeControl(TNativeView control)
		{
			if (Control != null) RemoveView(Control);
			Control = control;
			if (control != null) AddView(control);
		}

		protected virtual TNativeView CreateNativeControl() => null;
	}

	public abstract class ViewRenderer : ViewRenderer<View, global::Android.Views.View>
	{
		protected ViewRenderer(Context context) : base(context) { }
	}

	/// <summary>Renderers that make their native control when they get an element.</summary>
	public abstract class NativeControlRenderer<TView, TNativeView> : ViewRenderer<TView, TNativeView> where TView : View where TNativeView : global::Android.Views.View
	{
		protected NativeControlRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl(CreateNativeControl());
			base.OnElementChanged(e);
		}
	}

	public class WebViewRenderer : NativeControlRenderer<WebView, global::Android.Webkit.WebView>
	{
		public WebViewRenderer(Context context) : base(context) { }
		protected override global::Android.Webkit.WebView CreateNativeControl() => new global::Android.Webkit.WebView(Context);
	}

	public class EntryRenderer : NativeControlRenderer<Entry, FormsEditText>
	{
		public EntryRenderer(Context context) : base(context) { }
		protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
	}

	public class FormsEditText : global::Android.Widget.EditText
	{
		public FormsEditText(Context context) : base(context) { }
	}

	public class ButtonRenderer : NativeControlRenderer<Button, global::AndroidX.AppCompat.Widget.AppCompatButton>
	{
		public ButtonRenderer(Context context) : base(context) { }
		protected override global::AndroidX.AppCompat.Widget.AppCompatButton CreateNativeControl() => new global::AndroidX.AppCompat.Widget.AppCompatButton(Context);
	}

	public class DatePickerRenderer : NativeControlRenderer<DatePicker, global::Android.Widget.EditText>
	{
		public DatePickerRenderer(Context context) : base(context) { }
		protected override global::Android.Widget.EditText CreateNativeControl() => new global::Android.Widget.EditText(Context);
	}

	public class PickerRenderer : NativeControlRenderer<Picker, global::Android.Widget.EditText>
	{
		public PickerRenderer(Context context) : base(context) { }
		protected override global::Android.Widget.EditText CreateNativeControl() => new global::Android.Widget.EditText(Context);
	}

	public class CheckBoxRenderer : NativeControlRenderer<CheckBox, global::AndroidX.AppCompat.Widget.AppCompatCheckBox>
	{
		public CheckBoxRenderer(Context context) : base(context) { }
		protected override global::AndroidX.AppCompat.Widget.AppCompatCheckBox CreateNativeControl() => new global::AndroidX.AppCompat.Widget.AppCompatCheckBox(Context);
	}

	public class ScrollViewRenderer : global::AndroidX.Core.Widget.NestedScrollView, IVisualElementRenderer
	{
		public ScrollViewRenderer(Context context) : base(context) { }
		[Obsolete("Forms.Context: the renderer of the current activity.")]
		public ScrollViewRenderer() : base(Xamarin.Forms.Forms.Context) { }
		public VisualElement Element { get; private set; }
		public void SetElement(VisualElement element)
		{
			var old = Element;
			Element = element;
			OnElementChanged(new VisualElementChangedEventArgs(old, element));
		}
		protected virtual void OnElementChanged(VisualElementChangedEventArgs e) { }
	}

	public static class PlatformExtensions
	{
		public static global::Android.Graphics.Color ToAndroid(this Color color)
			=> new global::Android.Graphics.Color((int)(color.R * 255), (int)(color.G * 255), (int)(color.B * 255), (int)(color.A * 255));

		public static global::Android.Graphics.Color ToAndroid(this Color color, Color defaultColor) => (color.IsDefault ? defaultColor : color).ToAndroid();
	}

	/// <summary>A page as a fragment: the fragment holds the page; its view is a plain frame.</summary>
	public static class PageExtensions
	{
		public static AndroidX.Fragment.App.Fragment CreateSupportFragment(this ContentPage view, Context context) => new PageFragment(view);

		private sealed class PageFragment : AndroidX.Fragment.App.Fragment
		{
			public PageFragment(ContentPage page) { Page = page; }
			public ContentPage Page { get; }
			public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, Bundle savedInstanceState)
				=> new global::Android.Widget.FrameLayout(inflater.Context);
			public override void OnResume() { base.OnResume(); Page.SendAppearing(); }
			public override void OnPause() { Page.SendDisappearing(); base.OnPause(); }
		}
	}
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
	public class NavigationPageRenderer : VisualElementRenderer<NavigationPage>
	{
		public NavigationPageRenderer(Context context) : base(context) { }
	}

	public class FormsAppCompatActivity : global::AndroidX.AppCompat.App.AppCompatActivity
	{
		/// <summary>
		/// Only Application.Current is set, unlike Xamarin.Forms, whose LoadApplication also
		/// renders the main page into the activity.
		/// </summary>
		protected void LoadApplication(Xamarin.Forms.Application application) => Xamarin.Forms.Application.Current = application;
	}
}
