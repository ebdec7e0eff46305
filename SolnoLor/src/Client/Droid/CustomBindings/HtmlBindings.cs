/*
 * MvvmCross target bindings that push a bound string into Android views. A TextView gets the
 * string parsed by HtmlSpanner into styled spans, and a WebView loads it either as inline HTML or
 * as a URL. Tag handlers are registered on a fresh spanner for each value, and only when the
 * lowercased text contains the matching opening tag. Each handler takes the character range its
 * tag covered and pushes one span for that range onto the spanner's span stack.
 */
using Android.Content;
using Android.Content.Res;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using Net.Braremex.Htmlspanner;
using Net.Braremex.Htmlspanner.Spans;
using Org.Htmlcleaner;
using SolnoLor.Common;
using System;
using System.Linq;
using Android.Webkit;

namespace SolnoLor.Client.Droid.CustomBindings
{
	/// <summary>
	/// Underlines the text between the tag's start and end; the binding registers it only when the
	/// text contains "&lt;u".
	/// </summary>
	public class UnderlineHandler : TagNodeHandler
	{
		public override void HandleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
		{
			spanStack.PushSpan(new UnderlineSpan(), start, end);
		}
	}

	public class CallTagHandler : TagNodeHandler
	{
		public override void HandleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
		{
			// The phone attribute is only checked for presence. A call tag without it adds no
			// span, and its text stays plain.
			var phone = node.GetAttributeByName("phone");
			if (phone == null)
			{
				return;
			}

			// The span is built from the tag's inner text, not from the attribute's value.
			spanStack.PushSpan(new PhoneSpan(node.Text.ToString()), start, end);
		}
	}

	public class TextViewHtmlBinding : MvxAndroidTargetBinding
	{
		const string U = "u";
		const string CALL = "call";
		const string EXECUTE = "execute";
		const string DRAWABLE = "drawable";

		public TextViewHtmlBinding(object target)
			: base(target)
		{
		}

		public override Type TargetType { get { return typeof(string); } }

		/// <summary>
		/// Non-TextView targets and non-string values, including null, are ignored and leave the
		/// view unchanged.
		/// </summary>
		protected override void SetValueImpl(object target, object value)
		{
			var textView = target as TextView;
			if (textView != null)
			{
				var stringValue = value as string;
				if (stringValue != null)
				{
					var textViewTmp = textView;
					var spanner = new HtmlSpanner();

					// Only this lowercased copy is used for tag detection, so "<CALL" also
					// matches. The parse at FromHtml uses the original value and keeps the text's
					// case.
					stringValue = stringValue.ToLower();
					var isHtml = stringValue.Contains("<call") || stringValue.Contains("<execute") || stringValue.Contains("<drawable");
					if (isHtml)
					{
						// Without LinkMovementMethod the TextView would not pass taps to clickable
						// spans. Any of the three tags in the check above turns it on.
						textViewTmp.MovementMethod = new LinkMovementMethod();
						spanner.RegisterHandler(CALL, new CallTagHandler());
						spanner.RegisterHandler(EXECUTE, new ExecuteCommandTagHandler(textViewTmp));
					}

					if (stringValue.Contains("<u"))
					{
						spanner.RegisterHandler(U, new UnderlineHandler());
					}

					// The result replaces the whole formatted text of the view.
					Android.Text.ISpannable spanned = spanner.FromHtml((string)value);
					textViewTmp.TextFormatted = spanned;
				}
			}
		}
	}


	public class WebViewHtmlBinding : MvxAndroidTargetBinding
	{
		public WebViewHtmlBinding(object target)
			: base(target)
		{
		}

		public override Type TargetType { get { return typeof(string); } }

		protected override void SetValueImpl(object target, object value)
		{
			// The string is loaded as a whole HTML document with UTF-8 encoding, not as a URL.
			if (target is WebView && value is string)
			{
				((WebView)target).LoadData(value.ToString(), "text/html; charset=utf-8", "UTF-8");
			}
		}
	}

	public class WebViewUrlBinding : MvxAndroidTargetBinding
	{
		public WebViewUrlBinding(object target)
			: base(target)
		{
		}

		public override void SetValue(object value)
		{
			// After the base handling, loads the value as a URL directly on Target when Target is
			// a WebView and the value is a string.
			base.SetValue(value);

			if (((Object)Target) is WebView && value is string)
			{
				((WebView)Target).LoadUrl(value.ToString());
			}
		}

		public override Type TargetType { get { return typeof(string); } }

		protected override void SetValueImpl(object target, object value)
		{
			// Tests the Target property rather than the target argument passed in.
			if (((Object)Target) is WebView && value is string)
			{
				((WebView)Target).LoadUrl(value.ToString());
			}
		}
	}
}
