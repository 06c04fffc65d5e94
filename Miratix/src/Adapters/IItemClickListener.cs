/*
 * Callback that row holders use to report a tapped row's view, position and long-press flag.
 */
using Android.Views;

namespace Miratix.Adapters
{
    public interface IItemClickListener
    {
        void OnClick(View itemView, int position, bool isLongClick);
        void OnLongClick(View itemView, int position, bool isLongClick);
    }
}
