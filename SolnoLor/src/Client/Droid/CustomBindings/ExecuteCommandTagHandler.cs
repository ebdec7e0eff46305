/*
 * Makes HTML rendered by HtmlSpanner carry clickable spans. A tag handled by
 * ExecuteCommandTagHandler becomes an ExecuteCommandSpan, which on tap looks up an ICommand
 * property on the current view model, named by the tag's "command" attribute, and executes it;
 * PhoneSpan turns a link into a phone call.
 */
using Android.Content;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Net.Braremex.Htmlspanner;
using Org.Htmlcleaner;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using MvvmCross.Plugins.PhoneCall;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Client.Droid.CustomBindings
{
    public class ExecuteCommandTagHandler : TagNodeHandler
    {
        private TextView _textView;

        public ExecuteCommandTagHandler(TextView textView) : base()
        {
            _textView = textView;
        }

        /// <summary>
        /// The span covers the tag's text from start to end in the text being built.
        /// </summary>
        public override void HandleTagNode(TagNode node, SpannableStringBuilder p1, int start, int end, SpanStack spanStack)
        {
            ExecuteCommandSpan phoneNumber = new ExecuteCommandSpan(node.Text.ToString(), _textView, node.GetAttributeByName("command"));
            spanStack.PushSpan(phoneNumber, start, end);
        }

    }

    public class ExecuteCommandSpan : ClickableSpan
    {
        private View _parentView;
        private string _commandName;

        public ExecuteCommandSpan(string text, View parentView, string commandName) : base()
        {
            _parentView = parentView;
            _commandName = commandName;
        }

        /// <summary>
        /// The command is looked up at click time, so it targets whichever view model is current
        /// then; a null view model or a missing property makes the click do nothing.
        /// </summary>
        public override void OnClick(View widget)
        {
            ICurrentViewModelPlugin currentViewModelPlugin = Mvx.Resolve<ICurrentViewModelPlugin>();
            BusyCapableViewModel viewModel = currentViewModelPlugin.ViewModel;

            ICommand command = viewModel?.GetPropValue<ICommand>(_commandName);

            command?.Execute(null);
        }
    }


    public class PhoneSpan : URLSpan
    {
        public PhoneSpan(string phone) : base(phone)
        {
        }

        /// <summary>
        /// Passes the span's URL as both arguments of MakePhoneCall.
        /// </summary>
        public override void OnClick(View widget)
        {
            Mvx.Resolve<IMvxPhoneCallTask>().MakePhoneCall(URL, URL);
        }
    }
}
