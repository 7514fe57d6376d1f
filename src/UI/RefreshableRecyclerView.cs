/*
 * Wraps a vertically laid out BaseRecyclerView in a pull-to-refresh layout and turns two gestures
 * into events: a pull raises DoRefresh, and scrolling until the last item is fully visible raises
 * DoLoadMore. The scroll listener sets IsLoading itself when it fires, so callers must set
 * IsLoading back to false after loading more, or no further DoLoadMore is raised.
 */
using System;
using Android.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Freed.Android.Lists.UI
{
    public class RefreshableRecyclerView : SwipeRefreshLayout, SwipeRefreshLayout.IOnRefreshListener
    {
        Context _context;
        ScrollListener _listener;

        public bool IsLoading
        {
            get => _listener.IsLoading;
            set => _listener.IsLoading = value;
        }

        public BaseRecyclerView List { get; private set; }

        public event EventHandler DoRefresh;
        public event EventHandler DoLoadMore;

        public RefreshableRecyclerView(Context context) : base(context)
        {
            Init(context);
        }

        void Init(Context context)
        {
            _context = context;

            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            List = new BaseRecyclerView(_context) 
            {
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
                OverScrollMode = OverScrollMode.Never,
                VerticalScrollBarEnabled = false
            };

            List.SetLayoutManager(new LinearLayoutManager(_context, LinearLayoutManager.Vertical, false));
            _listener = new ScrollListener();
            // Removing the handler before adding it keeps it attached only once.
            _listener.DoLoadMore -= OnLoadMore;
            _listener.DoLoadMore += OnLoadMore;
            List.AddOnScrollListener(_listener);
            AddView(List);
            SetOnRefreshListener(this);
        }

        /// <summary>
        /// Forwards the event with the scroll listener, not this view, as the sender.
        /// </summary>
        void OnLoadMore(object sender, EventArgs e)
        {
            DoLoadMore?.Invoke(sender, e);
        }

        public void SetAdapter(RecyclerView.Adapter adapter)
        {
            List.SetAdapter(adapter);
        }

        public void OnRefresh()
        {
            DoRefresh?.Invoke(this, new EventArgs());
        }

        class ScrollListener : RecyclerView.OnScrollListener
        {
            public bool IsLoading { get; set; }
            public event EventHandler DoLoadMore;

            public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
                base.OnScrolled(recyclerView, dx, dy);
                var layout = (LinearLayoutManager) recyclerView.GetLayoutManager();
                
                // Fires when the last fully visible position equals the last adapter index, for
                // example position 19 with 20 items. With an empty adapter and nothing visible,
                // both sides are -1, so it fires then too.
                if (!IsLoading && layout != null && layout.FindLastCompletelyVisibleItemPosition() ==
                    recyclerView.GetAdapter().ItemCount - 1)
                {
                    // Set before raising the event so that further scroll callbacks during the
                    // load don't fire it again.
                    IsLoading = true;
                    DoLoadMore?.Invoke(this, new EventArgs());
                }
            }
        }
    }
}
