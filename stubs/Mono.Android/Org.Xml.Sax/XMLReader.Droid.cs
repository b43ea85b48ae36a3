// Stand-in for Mono.Android (Android.Text, .Style, .Method; not served here): spannable text keeps its characters
// and spans; Html.FromHtml drops the tags (keeping the text) and turns <a href> into URLSpans.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Org.Xml.Sax
{
	public partial interface IXMLReader : IJavaObject { }
}
