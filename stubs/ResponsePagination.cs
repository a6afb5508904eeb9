// Stand-in for the maker's framework, which no registry serves:
// the answer envelope of a page.
using GALREVAN.Framework.Common;

namespace GALREVAN.Framework.ApiUtils.Responses
{
    /// <summary>
    /// An answer whose data is a page.
    /// </summary>
    public class ResponsePagination<T> : ResponseObject<Pagination<T>>
    {
    }
}
