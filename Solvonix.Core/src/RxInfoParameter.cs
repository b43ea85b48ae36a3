/*
 * Bundles the product, pet, veterinarian and clinic for a prescription flow, cached under the
 * product's SKU.
 */
using Solvonix.DataObjects;
using System;

namespace Solvonix.Core
{
	public class RxInfoParameter : ICachedEntity<string>
	{
		public Product Product { get; set; }
		public Pet Pet { get; set; }
		public Veterinarian Veterinarian { get; set; }
		public VeterinarianClinic Clinic { get; set; }
		/// <summary>
		/// A null product or SKU gives an empty id, and assignments to Id are ignored.
		/// </summary>
		public string Id { get => Product?.ProductSKU ?? string.Empty; set { } }
		public DateTime DateLastCached { get; set; }
		public RxInfoParameterType ParameterType { get; set; }
		public bool VeterinarianRequired { get; set; }
	}
}
