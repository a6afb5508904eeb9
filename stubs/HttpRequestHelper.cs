// Plain stand-in for the maker's sign-in service, which does not run here: it trusts the headers a
// gateway would set, X-User-Id, X-Application-Id and X-Super-User, and the query string's appId.
using GALREVAN.Framework.Business;

namespace GALREVAN.Framework.ApiUtils.Utils
{
    /// <summary>
    /// Reads the caller from gateway headers.
    /// </summary>
    public class HttpRequestHelper : IHttpRequestHelper
    {
        public RequestUser GetUser(HttpRequest request)
        {
            return new RequestUser
            {
                UserId = ReadGuid(request.Headers["X-User-Id"], "X-User-Id"),
                ApplicationId = ReadGuid(request.Headers["X-Application-Id"], "X-Application-Id"),
                IsSuperUser = bool.TryParse(request.Headers["X-Super-User"], out var isSuperUser) && isSuperUser
            };
        }

        public Guid? GetApplicationId(HttpRequest request)
        {
            return request.Query.ContainsKey("appId") ? ReadGuid(request.Query["appId"], "appId") : null;
        }

        private static Guid ReadGuid(string? value, string name)
        {
            return Guid.TryParse(value, out var id) ? id : throw new ArgumentException($"{name} must be a GUID.");
        }
    }
}
