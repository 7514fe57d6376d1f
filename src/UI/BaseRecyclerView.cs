/*
 * A RecyclerView limited to scrolling along one axis chosen by Type. The Type setter keeps the two
 * flags in step with Type, and the scroll-range and touch-intercept overrides read those flags.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Freed.Android.Lists.Common;

namespace Freed.Android.Lists.UI
{
    public class BaseRecyclerView : RecyclerView
    {
        bool _verticalScrollEnabled;
        bool _horizontalScrollEnabled;
        OrientationType _type;

        public OrientationType Type
        {
            get => _type;
            set
            {
                _type = value;
                _verticalScrollEnabled = _type == OrientationType.Vertical;
                _horizontalScrollEnabled = _type == OrientationType.Horizontal;
            }
        }

        public BaseRecyclerView(Context context) : base(context)
        {
            // Type still holds its default value, Vertical, here, so a new view starts out
            // scrolling vertically only.
            _verticalScrollEnabled = Type == OrientationType.Vertical;
            _horizontalScrollEnabled = Type == OrientationType.Horizontal;
        }

        public override int ComputeVerticalScrollRange()
        {
            // A disabled axis reports a zero scroll range instead of the real one.
            if (!_verticalScrollEnabled)
            {
                return 0;
            }
            
            return base.ComputeVerticalScrollRange();
        }

        public override int ComputeHorizontalScrollRange()
        {
            if (!_horizontalScrollEnabled)
            {
                return 0;
            }

            return base.ComputeHorizontalScrollRange();
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // Touches are intercepted only if at least one axis is enabled.
            return (_verticalScrollEnabled || _horizontalScrollEnabled) && base.OnInterceptTouchEvent(ev);
        }
    }
}
