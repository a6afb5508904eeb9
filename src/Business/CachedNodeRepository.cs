using System.Text.Json;
using GALREVAN.FileManagementService.Entities;
using GALREVAN.FileManagementService.Models;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Common.Extensions;

namespace GALREVAN.FileManagementService.Business
{
    /// <summary>
    /// Reads the nodes once from the data file named by the setting NodesFile and keeps them in memory.
    /// </summary>
    public class CachedNodeRepository : INodeRepository
    {
        public IReadOnlyList<NodeEntity> Nodes { get; }

        public CachedNodeRepository(IConfiguration configuration, IHostEnvironment environment)
        {
            var path = Path.Combine(environment.ContentRootPath, configuration["NodesFile"]!);
            Nodes = JsonSerializer.Deserialize<List<NodeEntity>>(File.ReadAllText(path), JsonSerializerOptions.Web)!;
        }

        public Task<Pagination<NodeEntity>> GetAllAsync(Guid applicationId, NodeQueryModel queryModel)
        {
            return Task.FromResult(FilterAndPage(Nodes, applicationId, queryModel));
        }

        /// <summary>
        /// The query's filter: the application, the type when set, and the top level only when
        /// GetRecursive is false.
        /// </summary>
        public static Func<NodeEntity, bool> BuildQuery(Guid applicationId, NodeQueryModel queryModel)
        {
            return n => n.ApplicationId == applicationId
                && (queryModel.Type == null || n.Type == queryModel.Type)
                && (queryModel.GetRecursive != false || n.ParentId == null);
        }

        /// <summary>
        /// Filters the nodes with BuildQuery, then sorts and pages them as the query asks.
        /// </summary>
        public static Pagination<NodeEntity> FilterAndPage(IEnumerable<NodeEntity> nodes, Guid applicationId, NodeQueryModel queryModel)
        {
            return nodes.Where(BuildQuery(applicationId, queryModel))
                .GetPaged(queryModel.CurrentPage ?? 1, queryModel.PageSize ?? 20, QueryUtils.FormatSortInput(queryModel.Sort));
        }
    }
}
