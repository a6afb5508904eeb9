/*
 * Answers node queries from the repository's in-memory node list. A super user's query goes
 * straight to the repository's filtered and paged GetAllAsync. Anyone else's query is first cut
 * down to the nodes they own, then put through the same filter, sort and paging.
 */
using GALREVAN.FileManagementService.Entities;
using GALREVAN.FileManagementService.Models;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Common;

namespace GALREVAN.FileManagementService.Business
{
    /// <summary>
    /// Node queries over the repository.
    /// </summary>
    public class NodeService : INodeService
    {
        private readonly INodeRepository _nodeRepository;

        public NodeService(INodeRepository nodeRepository)
        {
            _nodeRepository = nodeRepository;
        }

        public Task<Pagination<NodeEntity>> GetAllAsync(Guid applicationId, NodeQueryModel queryModel)
        {
            return _nodeRepository.GetAllAsync(applicationId, queryModel);
        }

        public Task<List<NodeEntity>> ListFoldersByUserAsync(Guid applicationId, RequestUser user)
        {
            return ListFoldersByUserAsync(applicationId, null, user);
        }

        public Task<List<NodeEntity>> ListFoldersByUserAsync(Guid applicationId, string? type, RequestUser user)
        {
            return Task.FromResult(_nodeRepository.Nodes
                .Where(n => n.ApplicationId == applicationId && n.OwnerId == user.UserId && (type == null || n.Type == type))
                .ToList());
        }

        public async Task<Pagination<NodeEntity>> GetNodesByUserAsync(Guid applicationId, RequestUser user, NodeQueryModel queryModel)
        {
            if (user.IsSuperUser)
            {
                return await GetAllAsync(applicationId, queryModel);
            }
            // For a plain user the owner and type filter runs first, and FilterAndPage then
            // applies application, type and depth again before paging. Example: owning top-level
            // Docs and its child Report, GetRecursive false leaves only Docs.
            var nodes = await ListFoldersByUserAsync(applicationId, queryModel.Type, user);
            return CachedNodeRepository.FilterAndPage(nodes, applicationId, queryModel);
        }
    }
}
