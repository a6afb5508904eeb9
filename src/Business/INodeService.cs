using GALREVAN.FileManagementService.Entities;
using GALREVAN.FileManagementService.Models;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Common;

namespace GALREVAN.FileManagementService.Business
{
    /// <summary>
    /// Node queries.
    /// </summary>
    public interface INodeService
    {
        Task<Pagination<NodeEntity>> GetAllAsync(Guid applicationId, NodeQueryModel queryModel);

        Task<List<NodeEntity>> ListFoldersByUserAsync(Guid applicationId, RequestUser user);

        /// <summary>
        /// The nodes the user owns in the application, of one type unless it is null.
        /// </summary>
        Task<List<NodeEntity>> ListFoldersByUserAsync(Guid applicationId, string? type, RequestUser user);

        /// <summary>
        /// A super user gets every node of the application, anyone else only their own.
        /// </summary>
        Task<Pagination<NodeEntity>> GetNodesByUserAsync(Guid applicationId, RequestUser user, NodeQueryModel queryModel);
    }
}
