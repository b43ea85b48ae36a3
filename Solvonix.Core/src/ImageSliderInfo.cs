/*
 * Describes one slide: the image URL, its alt text and the action run on click, all set by the
 * constructor.
 */
using System;

namespace Solvonix.Core {
    public class ImageSliderInfo {
        public string ImageUrl { get; set; }
        public string ImageAltText { get; set; }
        public Action ClickAction { get; set; }

        public ImageSliderInfo(string url, string altText, Action handler) {
            ImageUrl = url;
            ImageAltText = altText;
            ClickAction = handler;
        }
    }
}
