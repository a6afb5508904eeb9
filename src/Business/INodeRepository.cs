using GALREVAN.FileManagementService.Entities;
using GALREVAN.FileManagementService.Models;
using GALREVAN.Framework.Common;

namespace GALREVAN.FileManagementService.Business
{
    /// <summary>
    /// Where the nodes are kept.
    /// </summary>
    public interface INodeRepository
    {
        IReadOnlyList<NodeEntity> Nodes { get; }

        /// <summary>
        /// The application's nodes that match the query, sorted and paged.
        /// </summary>
        Task<Pagination<NodeEntity>> GetAllAsync(Guid applicationId, NodeQueryModel queryModel);
    }
}
