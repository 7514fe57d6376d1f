/*
 * Names the single axis along which a BaseRecyclerView lets its content scroll.
 */
namespace Freed.Android.Lists.Common
{
    public enum OrientationType
    {
        Vertical,
        Horizontal
    }
}
