/*
 * Describes a media pick request: a title, compression and rotation options, and accepted file
 * types per DevicePlatform.
 */
using System.Collections.Generic;
using Xamarin.Essentials;

namespace Solvonix.Core.Entities.Models.Shared
{
	public class MediaRequest
	{
		public string Title { get; set; }

		public bool ShouldCompress { get; set; }

		public bool ShouldRotate { get; set; }

		public IDictionary<DevicePlatform, IEnumerable<string>> FileTypes { get; set; }
	}
}
