using Android.Graphics;
using Android.Support.V7.Widget;

namespace SolnoLor.Business.Droid
{
    public class EndlessScrollListener : RecyclerView.OnScrollListener
    {
        protected int visibleItemCount, totalItemCount, firstVisibleItem;
        private int previousTotal = 0;
        protected int visibleThreshold = 3;
        private bool isLoading = true;

        private LinearLayoutManager _llm;

        public EndlessScrollListener(LinearLayoutManager llm)
        {
            _llm = llm;
        }

        public LinearLayoutManager LLM
        {
            get
            {
                return _llm;
            }
        }

        public event System.EventHandler OnEnd;
        public event System.EventHandler OnTop;

        public bool IsOnTop
        {
            get;
            set;
        }

        public void ResetPreviousTotal()
        {
            previousTotal = 0;
            isLoading = false;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);
            visibleItemCount = recyclerView.ChildCount;
            totalItemCount = _llm.ItemCount;
            firstVisibleItem = _llm.FindFirstVisibleItemPosition();
            int lastVisibleItem = _llm.FindLastVisibleItemPosition();

            if (isLoading)
            {
                if (totalItemCount > previousTotal || lastVisibleItem + 2 < previousTotal)
                    isLoading = false;
            }

            if (!isLoading
                && totalItemCount > visibleItemCount
                && (totalItemCount - 1) == lastVisibleItem)
            {
                OnEnd?.Invoke(this, null);
                previousTotal = totalItemCount;
                isLoading = true;
            }
            if (firstVisibleItem == 0)
            {
                IsOnTop = true;
                OnTop?.Invoke(this, null);
            }
            else
                IsOnTop = false;
            
        }
    }

}
