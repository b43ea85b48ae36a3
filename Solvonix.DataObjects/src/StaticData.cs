/*
 * Cached reference data: lookup lists (links, pet types, sorts, breeds, cat and dog activity and
 * weight levels, field validation patterns, and repeat delivery statuses, actions and cadences),
 * service URLs, and cache bookkeeping. The Id and Etag properties satisfy ICachedEntity and IEtag.
 * Each list property stores the assigned list as is, but every read returns the result of Copy on
 * the stored list rather than the stored list itself. GetSortByTitle finds a sort entry through
 * that same path. StaticDataConfigInfo and PayPalSettings are separate plain holders for
 * configuration URLs and PayPal values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Id is the cache key and Etag the entity tag. DateLastModified and DateLastCached are plain
    /// values that this class never updates itself.
    /// </summary>
    public class StaticData : ICachedEntity<string>, IEtag
    {
        public string Id { get; set; }
        /// <summary>
        /// The setter keeps the caller's list reference, so later changes the caller makes to that
        /// list are seen by the next Copy call in the getter.
        /// </summary>
        private List<StaticDataObject> _listOfLinks;
        public List<StaticDataObject> ListOfLinks
        {
            // Every read calls Copy again, so when iterating, read the property once into a local
            // instead of reading it inside a loop.
            get => _listOfLinks.Copy();
            set => _listOfLinks = value;
        }

        /// <summary>
        /// Unlike _listOfLinks, these backing stores are private auto-properties, but the public
        /// wrappers treat them the same way.
        /// </summary>
        private  List<StaticDataObject> _listOfPetTypes { get; set; }
        public List<StaticDataObject> ListOfPetTypes
        {
            get => _listOfPetTypes.Copy();
            set => _listOfPetTypes = value;
        }

        private  List<StaticDataObject> _listOfSorts { get; set; }
        public List<StaticDataObject> ListOfSorts
        {
            get => _listOfSorts.Copy();
            set => _listOfSorts = value;
        }

        private  List<StaticDataObject> _listOfBreeds { get; set; }
        public List<StaticDataObject> ListOfBreeds
        {
            get => _listOfBreeds.Copy();
            set => _listOfBreeds = value;
        }

        private  List<StaticDataObject> _listOfCatActivityLevels { get; set; }
        public List<StaticDataObject> ListOfCatActivityLevels
        {
            get => _listOfCatActivityLevels.Copy();
            set => _listOfCatActivityLevels = value;
        }

        private  List<StaticDataObject> _listOfDogActivityLevels { get; set; }
        public List<StaticDataObject> ListOfDogActivityLevels
        {
            get => _listOfDogActivityLevels.Copy();
            set => _listOfDogActivityLevels = value;
        }

        private  List<StaticDataObject> _listOfFieldValidationRegex { get; set; }
        public List<StaticDataObject> ListOfFieldValidationRegex
        {
            get => _listOfFieldValidationRegex.Copy();
            set => _listOfFieldValidationRegex = value;
        }

        private  List<StaticDataObject> _listOfCatWeightLevels { get; set; }
        public List<StaticDataObject> ListOfCatWeightLevels
        {
            get => _listOfCatWeightLevels.Copy();
            set => _listOfCatWeightLevels = value;
        }

        private  List<StaticDataObject> _listOfDogWeightLevels { get; set; }
        public List<StaticDataObject> ListOfDogWeightLevels
        {
            get => _listOfDogWeightLevels.Copy();
            set => _listOfDogWeightLevels = value;
        }

        private  List<StaticDataObject> _listOfRepeatDeliveryStatusChangeActions { get; set; }
        public List<StaticDataObject> ListOfRepeatDeliveryStatusChangeActions
        {
            get => _listOfRepeatDeliveryStatusChangeActions.Copy();
            set => _listOfRepeatDeliveryStatusChangeActions = value;
        }

        private  List<StaticDataObject> _listOfRepeatDeliveryStatus { get; set; }
        public List<StaticDataObject> ListOfRepeatDeliveryStatus
        {
            get => _listOfRepeatDeliveryStatus.Copy();
            set => _listOfRepeatDeliveryStatus = value;
        }

        private  List<StaticDataObject> _listOfRepeatDeliveryCadences { get; set; }

        public List<StaticDataObject> ListOfRepeatDeliveryCadences
        {
            get => _listOfRepeatDeliveryCadences.Copy();
            set => _listOfRepeatDeliveryCadences = value;
        }

        public DateTime DateLastModified { get; set; }
        public string Etag { get; set; }
        public string GroomingUrl { get; set; }
        public string WcsGroomingUrl { get; set; }
        public string WcsManageGroomingUrl { get; set; }

        public string DogTrainingUrl { get; set; }

        // ReSharper disable once InconsistentNaming
        public string ZalrinixUrl { get; set; }
        public string FoodCoachUrl { get; set; }
        public string MembershipUrl { get; set; }

        // ReSharper disable once UnusedMember.Global
        public bool ShowWagServices { get; set; }
        public DateTime DateLastCached { get; set; }

        /// <summary>
        /// Reads ListOfSorts once and returns the first entry whose Text equals title ignoring
        /// case, so "price" matches "Price". With duplicates, the earliest in list order wins. It
        /// returns null when nothing matches or when ListOfSorts yields null.
        /// </summary>
        public StaticDataObject GetSortByTitle(string title)
        {
            return ListOfSorts?.FirstOrDefault(s => string.Equals(s.Text, title, StringComparison.OrdinalIgnoreCase));
        }

        public string VetspireUrl { get; set; }
    }
    
    /// <summary>
    /// Separate configuration holder. Several URL names repeat ones on StaticData, but nothing in
    /// these classes copies values between them.
    /// </summary>
    public class StaticDataConfigInfo
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public  PayPalSettings PayPalSettings { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public  string GroomingUrl { get; set; }

        public string FenviviaUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string DogTrainingUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string InHomeDogTrainingUrl { get; set; }

        // ReSharper disable UnusedAutoPropertyAccessor.Global
        public string ZalrinixUrl { get; set; }
        public string VetspireUrl { get; set; }

        // ReSharper restore UnusedAutoPropertyAccessor.Global
        public string FoodCoachUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string MembershipUrl { get; set; }
    }

    /// <summary>
    /// PayPal client id plus the policy and merchant agreement links, reached through
    /// StaticDataConfigInfo.PayPalSettings.
    /// </summary>
    public class PayPalSettings
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string PayPalClientId { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string PayPalPolicyUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string PayPalMerchantAgreementUrl { get; set; }
    }
}
