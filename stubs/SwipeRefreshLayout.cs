// Stand-in for Android's SwipeRefreshLayout: a touch that goes down and comes up at least
// TriggerDistance lower is a pull, and a pull calls the refresh listener.
using Android.Content;
using Android.Views;

namespace Android.Support.V4.Widget
{
    /// <summary>
    /// A view group that calls its refresh listener when it is pulled down.
    /// </summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        const float TriggerDistance = 120;
        IOnRefreshListener _listener;
        float _downY;

        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public void SetOnRefreshListener(IOnRefreshListener listener) => _listener = listener;

        public void OnTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down)
            {
                _downY = ev.GetY();
            }
            else if (ev.Action == MotionEventActions.Up && ev.GetY() - _downY >= TriggerDistance)
            {
                _listener?.OnRefresh();
            }
        }

        public interface IOnRefreshListener
        {
            void OnRefresh();
        }
    }
}
