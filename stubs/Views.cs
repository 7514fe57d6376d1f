// Stand-in for Android's views: Layout sizes a view, PerformClick taps it, a view group lays each
// child over its whole area, and a motion event carries a touch's action and height.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
    /// <summary>
    /// A view that is sized by Layout and tapped by PerformClick.
    /// </summary>
    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public OverScrollMode OverScrollMode { get; set; }
        public bool VerticalScrollBarEnabled { get; set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public event EventHandler Click;

        public void Layout(int l, int t, int r, int b)
        {
            Width = r - l;
            Height = b - t;
            OnLayout(true, l, t, r, b);
        }

        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        protected virtual void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }
    }

    /// <summary>
    /// A view that holds others and lays each over its whole area.
    /// </summary>
    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public void AddView(View child) => _children.Add(child);

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var child in _children)
            {
                child.Layout(0, 0, r - l, b - t);
            }
        }

        /// <summary>
        /// How large a child asks to be; nothing in the stand-in reads it.
        /// </summary>
        public class LayoutParams
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
            }
        }
    }

    public enum OverScrollMode
    {
        Never
    }

    public enum MotionEventActions
    {
        Down,
        Up,
        Move
    }

    /// <summary>
    /// A touch: its action and how far down the view it is.
    /// </summary>
    public class MotionEvent
    {
        float _y;

        public MotionEventActions Action { get; private set; }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent { Action = action, _y = y };

        public float GetY() => _y;
    }
}
