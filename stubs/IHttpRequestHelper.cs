// Stand-in for the maker's framework, which no registry serves:
// reads the caller of a request.
using GALREVAN.Framework.Business;

namespace GALREVAN.Framework.ApiUtils.Utils
{
    /// <summary>
    /// Reads the calling user and the explicit application id of a request.
    /// </summary>
    public interface IHttpRequestHelper
    {
        RequestUser GetUser(HttpRequest request);

        Guid? GetApplicationId(HttpRequest request);
    }
}
