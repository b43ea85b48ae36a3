/*
 * A titled asset whose equality compares only SortOrder, ImageUrl and VideoUrl, so differences in
 * AccessibilityText are ignored.
 */
using System;

namespace Solvonix.Core.Entities.Models.Shared
{
	public class Properties
	{
		public string Title { get; set; }
		public Asset Asset { get; set; }
	}

	public class Asset : IEquatable<Asset>
	{
		public int SortOrder { get; set; }
		public string ImageUrl { get; set; }
		public string VideoUrl { get; set; }
		public string AccessibilityText { get; set; }

		public bool Equals(Asset other)
		{
			if (other is null)
			{
				return false;
			}

			return other.SortOrder == SortOrder 
				&& other.ImageUrl == ImageUrl 
				&& other.VideoUrl == VideoUrl;
		}

		public bool IsVideoAsset()
		{
			// True only when VideoUrl is non-empty and ImageUrl is empty or null. An asset that
			// has both URLs counts as not a video.
			return !string.IsNullOrEmpty(VideoUrl) && string.IsNullOrEmpty(ImageUrl) ;
		}
	}
}
