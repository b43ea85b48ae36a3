/*
 * Holds a media item's raw bytes, content type, file name and MediaType. It also has an identifier
 * and an error message.
 */
using Solvonix.Core.Entities.Enums.Shared;

namespace Solvonix.Core.Entities.Models.Shared
{
	public class MediaData
	{
		public MediaType MediaType { get; set; }

		public byte[] Content { get; set; }

		public string ContentType { get; set; }

		public string Identifier { get; set; }

		public string Error { get; set; }

		public string FileName { get; set; }
	}
}
