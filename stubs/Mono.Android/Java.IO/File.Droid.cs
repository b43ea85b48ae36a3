// Stand-in for Mono.Android (Java.Lang, not served here): strings and runnables carry their managed values; the
// runtime's Exit ends the process as Java's would.
using System;
using Android.Runtime;

namespace Java.IO
{
	public partial class File
	{
		/// <summary>
		/// Always true and never removes a directory, unlike Java, whose delete removes empty
		/// directories and returns false on failure.
		/// </summary>
		public File (string pathname) { AbsolutePath = System.IO.Path.GetFullPath (pathname); }
		public File (File? parent, string child) : this (System.IO.Path.Combine (parent?.AbsolutePath ?? "", child)) { }
		public File (string? parent, string child) : this (System.IO.Path.Combine (parent ?? "", child)) { }
		public string AbsolutePath { get; } = "";
		public string Path => AbsolutePath;
		public string Name => System.IO.Path.GetFileName (AbsolutePath);
		public string? Parent => System.IO.Path.GetDirectoryName (AbsolutePath);
		public bool Exists () => System.IO.File.Exists (AbsolutePath) || System.IO.Directory.Exists (AbsolutePath);
		public bool IsDirectory => System.IO.Directory.Exists (AbsolutePath);
		public long Length () => System.IO.File.Exists (AbsolutePath) ? new System.IO.FileInfo (AbsolutePath).Length : 0;
		public bool Mkdirs () { System.IO.Directory.CreateDirectory (AbsolutePath); return true; }
		public bool Delete () { if (System.IO.File.Exists (AbsolutePath)) System.IO.File.Delete (AbsolutePath); return true; }
		public bool CreateNewFile () { if (Exists ()) return false; System.IO.File.Create (AbsolutePath).Dispose (); return true; }
		public File []? ListFiles () => IsDirectory ? Array.ConvertAll (System.IO.Directory.GetFileSystemEntries (AbsolutePath), p => new File (p)) : null;
		public static File CreateTempFile (string prefix, string? suffix, File? directory)
		{
			var dir = directory?.AbsolutePath ?? System.IO.Path.GetTempPath ();
			System.IO.Directory.CreateDirectory (dir);
			var file = new File (System.IO.Path.Combine (dir, prefix + Guid.NewGuid ().ToString ("N") + (suffix ?? ".tmp")));
			file.CreateNewFile ();
			return file;
		}
		public override string ToString () => AbsolutePath;
	}

	public partial class IOException : Java.Lang.Exception
	{
		public IOException () { }
		public IOException (string? message) : base (message) { }
	}
}
