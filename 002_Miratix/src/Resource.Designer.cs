#pragma warning disable 1591

namespace Miratix
{
    public partial class Resource
    {
    }
}
#pragma warning restore 1591
