// Stand-in for Mono.Android (Android.Database.Sqlite, not served here): a plain peer of the host's SQLite database.
using System;
using Android.Runtime;

namespace Android.Database.Sqlite
{
	[Register ("android/database/sqlite/SQLiteDatabase", DoNotGenerateAcw = true)]
	public sealed partial class SQLiteDatabase : Java.Lang.Object
	{
		internal SQLiteDatabase (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
