// Stand-in for Branch's Xamarin SDK (BranchXamarinSDK, not served here): without Branch's servers a session starts
// at once and tells the callback what the launching intent carried (the link itself as "+non_branch_link", and
// "+clicked_branch_link" false, as Branch reports a link it did not make); events are kept, not sent.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace BranchXamarinSDK
{
	public interface IBranchSessionInterface
	{
		void InitSessionComplete(Dictionary<string, object> data);
		void SessionRequestError(BranchError error);
	}

	public class BranchError
	{
		public BranchError(string errorMessage, int errorCode) { ErrorMessage = errorMessage; ErrorCode = errorCode; }
		public string ErrorMessage { get; }
		public int ErrorCode { get; }
	}

	public class Branch
	{
		private static Branch _instance;
		internal Branch(string key) { Key = key; }
		public string Key { get; }
		public List<BranchEvent> Events { get; } = new List<BranchEvent>();
		internal Dictionary<string, object> ReferringParams { get; set; } = new Dictionary<string, object>();
		/// <summary>The parameters of the last session (an empty dictionary before one started).</summary>
		public IDictionary<string, object> GetLastReferringParams() => new Dictionary<string, object>(ReferringParams);
		public static Branch GetInstance() => _instance ??= new Branch(null);
		internal static Branch Create(string key) => _instance = new Branch(key);
		public void SendEvent(BranchEvent branchEvent) { lock (Events) Events.Add(branchEvent); }
	}

	public static class BranchAndroid
	{
		public static Branch GetAutoInstance(Context context) => Branch.GetInstance();

		public static void Init(Activity activity, string branchKey, IBranchSessionInterface callback)
		{
			var branch = Branch.Create(branchKey);
			var data = new Dictionary<string, object> { ["+clicked_branch_link"] = false, ["+is_first_session"] = false };
			var link = activity?.Intent?.DataString;
			if (!string.IsNullOrEmpty(link))
				data["+non_branch_link"] = link;
			branch.ReferringParams = data;
			callback?.InitSessionComplete(data);
		}
	}

	public enum BranchEventType
	{
		ADD_TO_CART, ADD_TO_WISHLIST, VIEW_CART, INITIATE_PURCHASE, ADD_PAYMENT_INFO, PURCHASE, SPEND_CREDITS,
		SEARCH, VIEW_ITEM, VIEW_ITEMS, RATE, SHARE, COMPLETE_REGISTRATION, COMPLETE_TUTORIAL, ACHIEVE_LEVEL, UNLOCK_ACHIEVEMENT
	}

	public class BranchEvent
	{
		public BranchEvent(BranchEventType type) { EventType = type; }
		public BranchEvent(string customEventName) { EventName = customEventName; }
		public BranchEventType EventType { get; }
		public string EventName { get; }
		public string TransactionID { get; private set; }
		public float Revenue { get; private set; }
		public float Tax { get; private set; }
		public float Shipping { get; private set; }
		public string Coupon { get; private set; }
		public Dictionary<string, string> CustomData { get; } = new Dictionary<string, string>();
		public void SetTransactionID(string transactionID) => TransactionID = transactionID;
		public void SetRevenue(float revenue) => Revenue = revenue;
		public void SetTax(float tax) => Tax = tax;
		public void SetShipping(float shipping) => Shipping = shipping;
		public void SetCoupon(string coupon) => Coupon = coupon;
		public void AddCustomData(string key, string value) => CustomData[key] = value;
	}
}
