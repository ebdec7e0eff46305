using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.htmlcleaner']/interface[@name='BaseToken']"
	[Register ("org/htmlcleaner/BaseToken", DoNotGenerateAcw=true)]
	public partial interface IBaseToken : IJavaObject {
	}

	/// <summary>
	/// A node of the cleaned tree (tag, content or comment), as TagNode's child methods and the
	/// TagNodeVisitor take it.
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.htmlcleaner']/interface[@name='HtmlNode']"
	[Register ("org/htmlcleaner/HtmlNode", DoNotGenerateAcw=true)]
	public partial interface IHtmlNode : IJavaObject {
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.htmlcleaner']/interface[@name='ITagInfoProvider']"
	[Register ("org/htmlcleaner/ITagInfoProvider", DoNotGenerateAcw=true)]
	public partial interface ITagInfoProvider : IJavaObject {

		[Register ("getTagInfo", "(Ljava/lang/String;)Lorg/htmlcleaner/TagInfo;", "")]
		global::Org.Htmlcleaner.TagInfo GetTagInfo (string p0);
	}
}
