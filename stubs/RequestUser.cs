// Stand-in for the maker's framework, which no registry serves:
// the calling user, as the request helper reads it.
namespace GALREVAN.Framework.Business
{
    /// <summary>
    /// The calling user.
    /// </summary>
    public class RequestUser
    {
        public Guid UserId { get; set; }

        public Guid ApplicationId { get; set; }

        public bool IsSuperUser { get; set; }
    }
}
