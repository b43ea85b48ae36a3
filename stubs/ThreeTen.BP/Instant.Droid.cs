// Stand-in for the ThreeTen backport binding (org.threeten.bp.Instant, not served here): an instant on the time line,
// from the host's clock.
using System;
using Android.Runtime;

namespace ThreeTen.BP
{
	public sealed partial class Instant
	{
		Instant (DateTimeOffset value) : this (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { Value = value; }

		public DateTimeOffset Value { get; }
		public long EpochSecond => Value.ToUnixTimeSeconds ();
		public static Instant Now () => new Instant (DateTimeOffset.UtcNow);
		public static Instant OfEpochSecond (long epochSecond) => new Instant (DateTimeOffset.FromUnixTimeSeconds (epochSecond));
		public Instant PlusSeconds (long secondsToAdd) => new Instant (Value.AddSeconds (secondsToAdd));
		public override string ToString () => Value.UtcDateTime.ToString ("yyyy-MM-dd'T'HH:mm:ss'Z'");
	}
}
