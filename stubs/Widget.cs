// Stand-in for Android's LinearLayout: a plain view group with layout parameters of its own.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// A view group; the stand-in lays each child over its whole area.
    /// </summary>
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }
}
