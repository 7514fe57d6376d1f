// Stand-in for Android's Context: views are made with one; it holds nothing.
namespace Android.Content
{
    /// <summary>
    /// What a view is made in; empty in the stand-in.
    /// </summary>
    public class Context
    {
    }
}
