/*
 * Exposes two POST queries over nodes that return a paginated list mapped to
 * NodeBaseResponseModel: one covers all types and one is narrowed to a type taken from the route.
 * Each action copies paging from the query string into the body model and resolves the
 * application. Super users then query through the node service's GetAllAsync. Other users get the
 * folders listed for them, filtered in memory by the predicate CachedNodeRepository.BuildQuery
 * derives from the same model, then sorted and paged. The NonController attribute keeps MVC from
 * registering this class despite its route attributes.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.FileManagementService.BaseApis;
using GALREVAN.FileManagementService.BaseApis.Controllers;
using GALREVAN.FileManagementService.Business;
using GALREVAN.FileManagementService.Entities;
using GALREVAN.FileManagementService.Models;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Common.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace GALREVAN.FileManagementService.NodeBaseApis.Controllers
{
    [ApiVersion("3.0")]
    [Route("v{api-version:apiVersion}/nodes-query")]
    [ApiController]
    // NodesV3QueryController answers these routes.
    [NonController]
    public class NodesTypeV3QueryController : NodeControllerBase
    {
        private readonly INodeBaseService _nodeBaseService;
        private readonly INodeRepository _nodeRepository;
        /// <summary>
        /// Only nodeService, the broadcaster and the logger are handed to the base class, which
        /// holds the _nodeService that both actions call.
        /// </summary>
        public NodesTypeV3QueryController(INodeBaseService nodeBaseService,
                                            INodeService nodeService,
                                            INodeRepository nodeRepository,
                                            INodeChangedBroadcaster nodeChangedBroadcaster,
                                            ILogger<NodesTypeController> logger) : base(nodeService, nodeChangedBroadcaster, logger)
        {
            _nodeBaseService = nodeBaseService;
            _nodeRepository = nodeRepository;
        }

        [HttpPost]
        [ProducesResponseType(typeof(Responses.ResponsePagination<NodeBaseResponseModel>), StatusCodes.Status200OK)]
        public async Task<IActionResult> GetAllNodes([FromBody] NodeQueryModel nodeQueryModel, [FromQuery] int page = 1, [FromQuery] int size = 20)
        {

            return await ExecuteFunction(async (RequestUser user, Guid? appId) =>
            {
                // An application id supplied through ExecuteFunction takes precedence; otherwise
                // the caller's own application is queried.
                var applicationId = appId ?? user.ApplicationId;
                // Query-string paging overwrites any paging sent in the body, so ?page=3&size=10
                // gives CurrentPage 3 and PageSize 10 to both branches below.
                nodeQueryModel.PageSize = size;
                nodeQueryModel.CurrentPage = page;

                // Only a missing value becomes true, so a caller can still send false to turn
                // recursion off.
                nodeQueryModel.GetRecursive ??= true;

                if (user.IsSuperUser)
                {
                    var pagedResult = await _nodeService.GetAllAsync(applicationId, nodeQueryModel);
                    return AutoMapperUtils.AutoMap<NodeEntity, NodeBaseResponseModel>(pagedResult);
                }
                else
                {
                    // Non-super users see only the folders listed for them, and the body's filters
                    // are applied afterwards in memory rather than by the service.
                    var result = await _nodeService.ListFoldersByUserAsync(applicationId, user);
                    var orderBy = QueryUtils.FormatSortInput(nodeQueryModel.Sort);
                    var predicateBuilder = CachedNodeRepository.BuildQuery(applicationId, nodeQueryModel);
                    // The 1 and 20 fallbacks match the action's defaults, and the ordering comes
                    // from the body's Sort text.
                    var nodes = result.Where(predicateBuilder).GetPaged(nodeQueryModel.CurrentPage ?? 1, nodeQueryModel.PageSize ?? 20, orderBy);

                    return AutoMapperUtils.AutoMap<NodeEntity, NodeBaseResponseModel>(nodes);
                }
            });
        }

        [HttpPost("{type}")]
        [ProducesResponseType(typeof(Responses.ResponsePagination<NodeBaseResponseModel>), StatusCodes.Status200OK)]
        public async Task<IActionResult> GetAllNodes(string type, [FromBody] NodeQueryModel nodeQueryModel, [FromQuery] int page = 1, [FromQuery] int size = 20)
        {

            return await ExecuteFunction(async (RequestUser user, Guid? appId) =>
            {
                var applicationId = appId ?? user.ApplicationId;
                nodeQueryModel.PageSize = size;
                nodeQueryModel.CurrentPage = page;
                nodeQueryModel.Type = type;
                // Unlike the untyped action, recursion is forced on here, so a body value of false
                // is ignored.
                nodeQueryModel.GetRecursive = true;
                if (user.IsSuperUser)
                {
                    var pagedResult = await _nodeService.GetAllAsync(applicationId, nodeQueryModel);
                    return AutoMapperUtils.AutoMap<NodeEntity, NodeBaseResponseModel>(pagedResult);
                }
                else
                {
                    // The route type narrows this listing and is also set on the model that
                    // BuildQuery reads for the in-memory filter.
                    var result = await _nodeService.ListFoldersByUserAsync(applicationId, type, user);

                    var orderBy = QueryUtils.FormatSortInput(nodeQueryModel.Sort);
                    var predicateBuilder = CachedNodeRepository.BuildQuery(applicationId, nodeQueryModel);
                    var nodes = result.Where(predicateBuilder).GetPaged(nodeQueryModel.CurrentPage ?? 1, nodeQueryModel.PageSize ?? 20, orderBy);

                    return AutoMapperUtils.AutoMap<NodeEntity, NodeBaseResponseModel>(nodes);
                }
            });
        }

    }
}
