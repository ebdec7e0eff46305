/*
 * Fades and slides a header view as a RecyclerView scrolls, while the base listener keeps its
 * endless-scroll behaviour.
 */
using System;
using Android.Content.Res;
using Android.Support.V7.Widget;
using Android.Views;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid
{
    public class SearchHeaderScrollListener : EndlessScrollListener
    {
        View _fadedView;
        public SearchHeaderScrollListener(View fadedview, LinearLayoutManager llm) : base(llm)
        {
            _fadedView = fadedview;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
        }

        /// <summary>
        /// Opacity is |pos + h| / h, where h is the header's measured height. With h = 200 and pos
        /// = -80 the alpha is 0.6, and pos = 0 gives 1.
        /// </summary>
        float getAlpha(float pos)
        {
            var h = _fadedView.MeasuredHeightAndState;
            return Convert.ToSingle(Math.Abs(pos + h) / h);
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);
            if (_fadedView == null)
                return;
            // Reads the first visible row through the base class's layout manager and position.
            var child = LLM.FindViewByPosition(firstVisibleItem);
            if (child == null)
            {
                _fadedView.Alpha = 1;
                _fadedView.SetY(0);
            }
            // While row 0 is visible, the header moves at 80% of that row's offset, so Top = -100
            // puts it at -80.
            if (child != null && firstVisibleItem == 0)
            {
                float y = child.Top *0.8f;
                _fadedView.Alpha = getAlpha(y);
                _fadedView.SetY(y);
            }
                
           // Visibility follows whether row 0 is on screen or no row was found.
           Utils.SetBooleanVisibility(_fadedView, firstVisibleItem == 0 || child == null);


        }
    }
}
