// Stand-in for the Android part of Xamarin.FFImageLoading (not served): the image service and its tasks, and the Android
// image views. No image is fetched or decoded here: a load finishes at once without an image (the view keeps its
// placeholder), and a bitmap asked for is an empty 1x1 one.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using FFImageLoading.Args;
using FFImageLoading.Cache;
using FFImageLoading.Drawables;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace FFImageLoading
{
	public class ImageService
	{
		public static ImageService Instance { get; } = new ImageService();

		public bool PauseWork { get; private set; }

		/// <summary>
		/// The cache duration is ignored here, unlike FFImageLoading, which keeps the downloaded
		/// image for that long.
		/// </summary>
		public TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null) => new TaskParameter(url);
		public TaskParameter LoadFile(string filepath) => new TaskParameter(filepath);
		public TaskParameter LoadCompiledResource(string resourceName) => new TaskParameter(resourceName);
		public void SetPauseWork(bool pauseWork) => PauseWork = pauseWork;
		public void InvalidateMemoryCache() { }
		public Task InvalidateCacheAsync(CacheType cacheType) => Task.CompletedTask;
	}

	public class FileWriteInfo
	{
		public FileWriteInfo(string filePath, string downloadUrl) { FilePath = filePath; DownloadUrl = downloadUrl; }
		public string FilePath { get; }
		public string DownloadUrl { get; }
	}
}

namespace FFImageLoading.Work
{
	public class ImageInformation
	{
		public string Path { get; set; }
		public int OriginalWidth { get; set; }
		public int OriginalHeight { get; set; }
		public int CurrentWidth { get; set; }
		public int CurrentHeight { get; set; }
	}

	/// <summary>A load: the callbacks it is given; running it (Into) reports an error, as a load without a network source does, then finish.</summary>
	public class TaskParameter
	{
		private Action<ImageInformation, LoadingResult> _success;
		private Action<Exception> _error;
		private Action<IScheduledWork> _finish;

		internal TaskParameter(string path) { Path = path; }

		public string Path { get; }
		public List<ITransformation> Transformations { get; } = new List<ITransformation>();

		public TaskParameter Success(Action<ImageInformation, LoadingResult> action) { _success = action; return this; }
		public TaskParameter Error(Action<Exception> action) { _error = action; return this; }
		public TaskParameter Finish(Action<IScheduledWork> action) { _finish = action; return this; }
		/// <summary>
		/// The callback is dropped and never runs, unlike FFImageLoading, which calls it once a
		/// download is written to the disk cache.
		/// </summary>
		public TaskParameter FileWriteFinished(Action<FileWriteInfo> action) => this;
		public TaskParameter Transform(ITransformation transformation) { Transformations.Add(transformation); return this; }
		public TaskParameter Transform(IEnumerable<ITransformation> transformations) { Transformations.AddRange(transformations); return this; }
		/// <summary>
		/// Downsampling and both placeholders are ignored here, unlike FFImageLoading, which
		/// applies them to the load.
		/// </summary>
		public TaskParameter DownSample(int width = 0, int height = 0, bool allowUpscale = false) => this;
		public TaskParameter DownSampleInDip(int width = 0, int height = 0, bool allowUpscale = false) => this;
		public TaskParameter LoadingPlaceholder(string path, ImageSource source = ImageSource.Filepath) => this;
		public TaskParameter ErrorPlaceholder(string path, ImageSource source = ImageSource.Filepath) => this;

		/// <summary>
		/// The view is left unchanged, unlike FFImageLoading, which sets the decoded image on it.
		/// </summary>
		public IScheduledWork Into(ImageViewAsync imageView)
		{
			var work = new ScheduledWork();
			_error?.Invoke(new InvalidOperationException("No image source can be reached: " + Path));
			_finish?.Invoke(work);
			return work;
		}

		public Task IntoAsync(ImageViewAsync imageView)
		{
			Into(imageView);
			return Task.CompletedTask;
		}

		public Task<SelfDisposingBitmapDrawable> AsBitmapDrawableAsync()
			=> Task.FromResult(new SelfDisposingBitmapDrawable(Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888)));
	}

	public enum ImageSource { Filepath, Url, ApplicationBundle, CompiledResource, Stream, EmbeddedResource }
	public enum LoadingResult { MemoryCache, DiskCache, Internet, Disk, CompiledResource, ApplicationBundle, Stream, EmbeddedResource, Failed }

	public interface IScheduledWork
	{
		bool IsCancelled { get; }
		bool IsCompleted { get; }
		void Cancel();
	}

	internal sealed class ScheduledWork : IScheduledWork
	{
		public bool IsCancelled { get; private set; }
		/// <summary>
		/// Work is always completed, because Into runs its callbacks before it returns.
		/// </summary>
		public bool IsCompleted => true;
		public void Cancel() => IsCancelled = true;
	}
}

namespace FFImageLoading.Args
{
	public class SuccessEventArgs : EventArgs
	{
		public SuccessEventArgs(ImageInformation imageInformation, LoadingResult loadingResult) { ImageInformation = imageInformation; LoadingResult = loadingResult; }
		public ImageInformation ImageInformation { get; }
		public LoadingResult LoadingResult { get; }
	}

	public class ErrorEventArgs : EventArgs
	{
		public ErrorEventArgs(Exception exception) { Exception = exception; }
		public Exception Exception { get; }
	}

	public class FinishEventArgs : EventArgs
	{
		public FinishEventArgs(IScheduledWork scheduledWork) { ScheduledWork = scheduledWork; }
		public IScheduledWork ScheduledWork { get; }
	}
}

namespace FFImageLoading.Drawables
{
	public class SelfDisposingBitmapDrawable : Android.Graphics.Drawables.BitmapDrawable
	{
		public SelfDisposingBitmapDrawable(Bitmap bitmap) : base(bitmap) { }
	}
}

namespace FFImageLoading.Views
{
	public class ImageViewAsync : ImageView
	{
		public ImageViewAsync(Context context) : base(context) { }
		public ImageViewAsync(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected ImageViewAsync(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace FFImageLoading.Cross
{
	/// <summary>The bindable image view: setting ImagePath runs a load through the image service, which raises its events.</summary>
	public class MvxCachedImageView : ImageViewAsync
	{
		private string _imagePath;

		public MvxCachedImageView(Context context) : base(context) { }
		public MvxCachedImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected MvxCachedImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public CacheType CacheType { get; set; } = CacheType.All;
		public string LoadingPlaceholderImagePath { get; set; }
		public string ErrorPlaceholderImagePath { get; set; }
		public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();
		public int RetryCount { get; set; }
		public int RetryDelay { get; set; }
		public bool FadeAnimationEnabled { get; set; }

		public string ImagePath
		{
			get => _imagePath;
			set
			{
				_imagePath = value;
				if (string.IsNullOrEmpty(value))
					return;
				ImageService.Instance.LoadUrl(value)
					.Success((info, result) => OnSuccess?.Invoke(this, new SuccessEventArgs(info, result)))
					.Error(ex => OnError?.Invoke(this, new ErrorEventArgs(ex)))
					.Finish(work => OnFinish?.Invoke(this, new FinishEventArgs(work)))
					.Into(this);
			}
		}

		public event EventHandler<SuccessEventArgs> OnSuccess;
		public event EventHandler<ErrorEventArgs> OnError;
		public event EventHandler<FinishEventArgs> OnFinish;
	}
}

namespace FFImageLoading.Forms.Platform
{
	public class CachedImageRenderer
	{
		public static bool IsInitialized { get; private set; }
		/// <summary>
		/// The fast renderer setting is ignored; the call only marks the renderer as initialized.
		/// </summary>
		public static void Init(bool? enableFastRenderer) => IsInitialized = true;
		public static void InitImageViewHandler() { }
	}
}

// The project imports this namespace without using a member of it; an internal marker keeps it present.
namespace FFImageLoading.Svg.Platform { internal static class Marker { } }
