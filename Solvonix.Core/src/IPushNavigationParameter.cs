/*
 * Models a push payload as navigation state. Init receives a raw dictionary, and helper members
 * read keyed values from a payload, flatten a dictionary and parse ints from untyped objects.
 * Properties record the view model type, parameter and key the notification maps to, along with
 * campaign, message, badge and display text. Flags say which data must be fetched and whether that
 * fetch completed. The Configure methods set up the instance for shipped, grooming and
 * dog-grooming notifications.
 */
using System;
using System.Collections.Generic;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public interface IPushNavigationParameter
	{
        Type ViewModelMappedType { get; set; }

        Type ViewModelMappedParamType { get; set; }

        object ViewModelMappedParamValue { get; set; }

        string ViewModelMappedKey { get; set; }

        string MpCampaignIdKey { get; set; }

        string MpMessageIdKey { get; set; }

        string MpTitleKey { get; set; }

        string Title { get; set; }

        string SubTitle { get; set; }

        string Body { get; set; }

        string CategoryTitle { get; set; }

        int IntParameter { get; set; }

        int CampaignId { get; set; }

        int MessageId { get; set; }

        int BadgeNumber { get; set; }

        bool IsValid { get; set; }

        /// <summary>
        /// HasViewModelKey, HasMappedViewModelType, HasCampaignId and NeedsData are get-only here,
        /// so through this contract callers can read them but never assign them.
        /// </summary>
        bool HasViewModelKey { get; }

        bool HasMappedViewModelType { get; }

        bool HasCampaignId { get; }

        bool HasValidTransition { get; set; }

		bool UsesMainTabNavigation { get; set; }

		bool NeedsData { get; }

        bool NeedsPalsData { get; set; }

        bool NeedsPetData { get; set; }

        bool NeedsShipmentData { get; set; }

        bool IsIosDevice { get; set; }

        bool IsAndroidDevice { get; set; }

        AppLaunchTypes AppLaunch { get; set; }

		bool DataFetchCompleted { get; set; }

        IDictionary<string, object> PayloadParameters { get; set; }
        
        Dictionary<string, object> FlattenedDictionary { get; set; }

		void Init(IDictionary<string, object> dict);

		string ToString();

		string GetOS();

		void ConfigViewModel(string vmMappedKey);

        void ConfigureShippedNotification(OrderSimple order);

        /// <summary>
        /// closestStoreId is 0 unless the caller passes a store id.
        /// </summary>
        void ConfigureForDogGroomingNotification(User user, Pet pet, int closestStoreId = 0);

        void ConfigureForGroomingNotification();

        /// <summary>
        /// defaultValue is optional and null when omitted.
        /// </summary>
        string GetValueFromDict(IDictionary<string, object> payload, string key, string defaultValue = null);

        Dictionary<string, object> FlattenDataDictionary(IDictionary<string, object> dict);

        bool IsJsonText(string targetText);

        /// <summary>
        /// Follows the Try pattern: the bool result tells whether the out parameter holds a usable
        /// int.
        /// </summary>
        bool TryGetIntFromObject(object value, out int intValue);

    }
}
