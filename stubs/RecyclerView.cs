// Stand-in for Android's RecyclerView and LinearLayoutManager: a layout pass makes and binds a
// holder for every row, rows RowLength pixels long stand one after another along the layout
// manager's axis, and ScrollBy moves them along it, no further than the rows reach.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Support.V7.Widget
{
    /// <summary>
    /// A list of rows made by its adapter and scrolled along its layout manager's axis.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        internal const int RowLength = 100;
        readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        Adapter _adapter;
        LayoutManager _layoutManager;

        public RecyclerView(Context context) : base(context)
        {
        }

        internal int Offset { get; private set; }
        internal int Length => Horizontal ? Width : Height;
        internal int ItemCount => _adapter?.ItemCount ?? 0;
        bool Horizontal => (_layoutManager as LinearLayoutManager)?.Orientation == LinearLayoutManager.Horizontal;

        public void SetAdapter(Adapter adapter)
        {
            _adapter = adapter;
            adapter.Changed = LayoutRows;
            LayoutRows();
        }

        public Adapter GetAdapter() => _adapter;

        public void SetLayoutManager(LayoutManager layout)
        {
            _layoutManager = layout;
            layout.RecyclerView = this;
            LayoutRows();
        }

        public LayoutManager GetLayoutManager() => _layoutManager;

        public void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);

        public void ScrollBy(int x, int y)
        {
            var moved = Math.Clamp(Offset + (Horizontal ? x : y), 0, Math.Max(0, ItemCount * RowLength - Length)) - Offset;
            if (moved != 0)
            {
                Offset += moved;
                Scrolled(Horizontal ? moved : 0, Horizontal ? 0 : moved);
            }
        }

        public virtual int ComputeVerticalScrollRange() => Horizontal ? 0 : ItemCount * RowLength;

        public virtual int ComputeHorizontalScrollRange() => Horizontal ? ItemCount * RowLength : 0;

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => ev.Action == MotionEventActions.Move;

        protected override void OnLayout(bool changed, int l, int t, int r, int b) => LayoutRows();

        void LayoutRows()
        {
            if (_adapter == null || _layoutManager == null)
            {
                return;
            }

            for (var position = 0; position < _adapter.ItemCount; position++)
            {
                var holder = _adapter.OnCreateViewHolder(this, _adapter.GetItemViewType(position));
                holder.AdapterPosition = position;
                _adapter.OnBindViewHolder(holder, position);
            }

            Scrolled(0, 0);
        }

        void Scrolled(int dx, int dy)
        {
            foreach (var listener in _scrollListeners)
            {
                listener.OnScrolled(this, dx, dy);
            }
        }

        /// <summary>
        /// Holds the view of one row.
        /// </summary>
        public abstract class ViewHolder
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }
            public int AdapterPosition { get; internal set; }

            public void Dispose() => Dispose(true);

            protected virtual void Dispose(bool disposing)
            {
            }
        }

        /// <summary>
        /// Makes and binds the holders of a list's rows.
        /// </summary>
        public abstract class Adapter
        {
            internal Action Changed;

            public bool HasStableIds { get; set; }
            public abstract int ItemCount { get; }

            public virtual long GetItemId(int position) => -1;

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged() => Changed?.Invoke();
        }

        /// <summary>
        /// Places a list's rows.
        /// </summary>
        public abstract class LayoutManager
        {
            internal RecyclerView RecyclerView;
        }

        /// <summary>
        /// Told each time a list scrolls or lays its rows out.
        /// </summary>
        public abstract class OnScrollListener
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }
        }
    }

    /// <summary>
    /// Places rows in one line, vertical or horizontal.
    /// </summary>
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
        }

        internal int Orientation { get; }

        public int FindLastCompletelyVisibleItemPosition()
        {
            var first = (RecyclerView.Offset + RecyclerView.RowLength - 1) / RecyclerView.RowLength;
            var last = Math.Min(RecyclerView.ItemCount, (RecyclerView.Offset + RecyclerView.Length) / RecyclerView.RowLength) - 1;
            return last >= first ? last : -1;
        }
    }
}
