/*
 * XML-bound shapes for an elliptic-curve Diffie-Hellman public key: a named curve URN and the
 * point's X and Y coordinates, each with a value and an xsi type. Email wraps one text value.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Solvonix.DataObjects
{
    public class ECDHKeyValue
    {
        public DomainParameters DomainParameters { get; set; }
        public PublicKey PublicKey { get; set; }
    }

	public class NamedCurve
	{
		/// <summary>
		/// Element names here start with an underscore, so they must appear exactly so in the XML
		/// for binding.
		/// </summary>
		[XmlElement(ElementName = "_URN")]
		public string URN { get; set; }
	}

	public class DomainParameters
	{
		public NamedCurve NamedCurve { get; set; }
	}

	/// <summary>
	/// X and Y have identical shapes, so keep both in step when changing either.
	/// </summary>
	public class X
	{
		[XmlElement(ElementName = "_xmlns:xsi")]
		public string Xsi { get; set; }

		[XmlElement(ElementName = "_Value")]
		public string Value { get; set; }

		[XmlElement(ElementName = "_xsi:type")]
		public string Type { get; set; }
	}

	public class Y
	{
		[XmlElement(ElementName = "_xmlns:xsi")]
		public string Xsi { get; set; }

		[XmlElement(ElementName = "_Value")]
		public string Value { get; set; }

		[XmlElement(ElementName = "_xsi:type")]
		public string Type { get; set; }
	}

	public class PublicKey
	{
		public X X { get; set; }
		public Y Y { get; set; }
	}

	public class Email
	{
		public string Text { get; set; }
	}

}
