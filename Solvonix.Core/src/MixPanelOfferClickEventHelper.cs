/*
 * Records a tap on an offer by resolving a tracking service from the IoC container and posting an
 * "offer" event with the offer's position, its ordinal and the file name taken from its image URL.
 * If no tracking service is registered, nothing is sent.
 */
using MvvmCross;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public static class MixPanelOfferClickEventHelper
    {
        public static void PostClickEvent(Offer offer)
        {
            Mvx.IoCProvider.TryResolve(out ITrackingService trackingService);

            if (trackingService != null)
            {
                var eventName = "offer";
                var parsedOffer = ParseImageUrl(offer.ImageUrl);
                var eventParams = new Dictionary<string, string>
                {
                    {"position", offer.Position.ToString()},
                    {"image_name", parsedOffer},
                    {"image_order", offer.Ordinal.ToString()}
                };

                // The post runs on a thread-pool task that is not awaited, so PostClickEvent
                // returns before the event is sent.
                Task.Run(async () => await trackingService.PostTrackingEventAsync(eventName, eventParams));
            }
        }

        static string ParseImageUrl(string imageUrl)
        {
            string imageName = null;
            if (new Uri(imageUrl) is Uri uri)
            {
                imageName = Path.GetFileName(uri.AbsolutePath);
            }

            return imageName;
        }
    }
}
