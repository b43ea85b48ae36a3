/*
 * Describes one image or video item with its sort position. Equality compares SortOrder and both
 * URLs.
 */
using System;

namespace Solvonix.DataObjects
{
	public class Asset : IEquatable<Asset>
	{
		public int SortOrder { get; set; }

		public string ImageUrl { get; set; }

		public string VideoUrl { get; set; }

		public bool Equals(Asset other)
		{
			if (other == null)
			{
				return false;
			}

			return other.SortOrder == SortOrder && other.ImageUrl == ImageUrl && other.VideoUrl == VideoUrl;
		}

		public bool IsVideoAsset()
		{
			// An asset with both URLs set counts as an image, not a video.
			return !string.IsNullOrEmpty(VideoUrl) && string.IsNullOrEmpty(ImageUrl);
		}
	}
}
