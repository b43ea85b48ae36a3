/*
 * Gathers everything a shop landing screen shows (offers, pets, product lists, a category tree,
 * web links, the nearest store and curbside status) and is cached as an ICachedEntity<string> with
 * a fixed Id and DateLastCached. GetCategory searches the nested category tree depth-first for a
 * matching id. The three food image URL properties never return null or empty: their backing
 * fields start at built-in defaults, and their setters put the default back whenever they are
 * given null or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
	public class HomeScreenLanding : ICachedEntity<string>
	{
		/// <summary>
		/// Fallback image URLs, used both as the starting values and whenever a setter receives
		/// null or empty.
		/// </summary>
		private const string Default_DryFoodImageUrl = "https://assets.retailer.example/store/image/upload/f_auto,q_auto,t_ProductDetail-large/2582260-center-1";
		private const string Default_WetFoodImageUrl = "https://assets.retailer.example/store/image/upload/f_auto,q_auto,t_ProductDetail-large/2582358-center-1";
		private const string Default_VetFoodImageUrl = "https://assets.retailer.example/store/image/upload/f_auto,q_auto,t_ProductDetail-large/2690076-center-1";

		/// <summary>
		/// JsonIgnore keeps this out of JSON, so after deserialization it stays false unless code
		/// sets it.
		/// </summary>
		[JsonIgnore]
		public bool FromApi { get; set; }
		public string AdMessage { get; set; }
		public List<Offer> Offers { get; set; }
		public string CurrentPetId { get; set; }
		public List<Pet> Pets { get; set; }
		public ProductListing[] BuyItAgainProducts { get; set; }
		public RepeatDeliveryIcon NextRepeatDelivery { get; set; }
		public HomeScreenCategory[] Categories { get; set; }
		public ProductListing[] RecommendedProducts { get; set; }

		/// <summary>
		/// Get category from categoryId
		/// </summary>
		/// <returns>Category</returns>
		public HomeScreenCategory GetCategory(string categoryId)
		{
			// Returns null when Categories is null or empty or when the id is blank.
			return SearchCategories(categoryId, this.Categories);			
		}

		/// <summary>
		/// Searches depth-first in pre-order: each category is checked before its subcategories,
		/// and siblings are visited in array order. If ids repeat, the first match in that order
		/// wins. Example: for [A{B, C}, D], searching for C visits A, B, then C and stops.
		/// </summary>
		HomeScreenCategory SearchCategories(string categoryId, HomeScreenCategory[] categoryList)
		{
			// Check if categoryId or categoryList is have a value or return null
			if (string.IsNullOrWhiteSpace(categoryId) || categoryList == null || categoryList.Length == 0)
				return null;

			foreach (var cat in categoryList)
			{
				// return Category if it's a match
				if (cat.Id == categoryId)
				{
					return cat;
				}

				// Check if category has children subcategories
				if (cat.HasChildren)
				{
					// A null or empty subcategory array returns null through the guard above, so
					// the loop simply moves on to the next sibling.
					var check = SearchCategories(categoryId, cat.SubCategories);
					if (check != null)
					{
						return check;
					}
				}
			}

			// Otherwise send null
			return null;
		}

		public List<WebViewLink> WebLinks { get; set; }
		public Store NearestStore { get; set; }
		/// <summary>
		/// Fixed cache key, shared by every instance unless it is reassigned.
		/// </summary>
		public string Id { get; set; } = "ShopLanding";
		public DateTime DateLastCached { get; set; }
		public List<ProductListing> ToysData { get; set; }

		private string _DryFoodImageUrl = Default_DryFoodImageUrl;
		public string DryFoodImageUrl { 
			get { 
				return _DryFoodImageUrl; 
			} 
			set { 
				// Null or empty reverts to the default, so the getter never returns null.
				// Whitespace-only values are kept as given.
				_DryFoodImageUrl = string.IsNullOrEmpty(value) ? Default_DryFoodImageUrl : value; 
			} 
		}

		private string _WetFoodImageUrl = Default_WetFoodImageUrl;
		public string WetFoodImageUrl { 
			get { 
				return _WetFoodImageUrl; 
			} 
			set { 
				_WetFoodImageUrl = string.IsNullOrEmpty(value) ? Default_WetFoodImageUrl : value; 
			} 
		}

		private string _VetFoodImageUrl = Default_VetFoodImageUrl;
		public string VeterinaryFoodImageUrl
		{
			get { 
				return _VetFoodImageUrl; 
			} 
			set { 
				_VetFoodImageUrl = string.IsNullOrEmpty(value) ? Default_VetFoodImageUrl : value; 
			} 
		}	
		
		public string StoreName { get; set; }
		public CurbsideStatus CurbsideStatus { get; set; }
	}
}
