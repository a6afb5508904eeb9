using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.FileManagementService.Business;
using GALREVAN.FileManagementService.Models;
using GALREVAN.Framework.Common;
using GALREVAN.FileManagementService.BaseApis;
using GALREVAN.FileManagementService.BaseApis.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.FileManagementService.Entities;
using GALREVAN.Framework.ApiUtils.Utils;

namespace GALREVAN.FileManagementService.NodeBaseApis.Controllers
{
    /// <summary>
    /// This API is for the cms service using, to stored and manage all the contents and share it to all over system.
    /// </summary>
    [ApiVersion("3.0")]
    [Route("v{api-version:apiVersion}/nodes-query")]
    [Route("api/v{api-version:apiVersion}/nodes-query")]
    [ApiController]
    public class NodesV3QueryController : NodeControllerBase
    {
        private readonly INodeService _nodeService;

        /// <summary>
        /// Max page size to get in 1 request.
        /// Default: 100.
        /// </summary>
        private const int MAX_PAGE_SIZE = 100;

        /// <summary>
        /// Constructor
        /// </summary>
        public NodesV3QueryController
        (
            INodeService nodeService,
            INodeChangedBroadcaster nodeChangedBroadcaster,
            IHttpRequestHelper httpRequestHelper,
            ILogger<NodesTypeController> logger
        ) : base(nodeService, nodeChangedBroadcaster, httpRequestHelper, logger)
        {
            _nodeService = nodeService;
        }

        /// <summary>
        /// GET ALL NODES BY ANY CONDITION
        /// </summary>
        [HttpPost]
        [ProducesResponseType(typeof(ResponsePagination<NodeFullResponseModel>), StatusCodes.Status200OK)]
        public async Task<IActionResult> GetAllNodes([FromBody] NodeQueryModel queryModel, [FromQuery] int page = 1, [FromQuery] int size = 20)
        {
            // ExecuteFunction supplies the calling actor and an optional app id, and the returned
            // page is wrapped in the response; see the ProducesResponseType above.
            return await ExecuteFunction<Pagination<NodeFullResponseModel>>(async (actor, appId) => {
                // An explicit app id wins; otherwise the caller's own application is searched.
                var applicationId = appId ?? actor.ApplicationId;
            
                // Validate page size
                if (size > MAX_PAGE_SIZE)
                {
                    // Sizes up to and including MAX_PAGE_SIZE pass; only larger values are
                    // rejected here, so 100 is accepted and 101 is not.
                    throw new AggregateException($"Page size must be less than {MAX_PAGE_SIZE}.");
                }

                // Pagination into query model
                queryModel.PageSize = size;
                // Query-string paging overwrites any paging sent in the body, so the body cannot
                // bypass the size cap.
                queryModel.CurrentPage = page;

                // A null GetRecursive means the client did not choose, and it is treated as true.
                // An explicit false is kept.
                if (queryModel.GetRecursive == null)
                {
                    queryModel.GetRecursive = true;
                }

                // Call service
                var entities = await _nodeService.GetNodesByUserAsync(applicationId, actor, queryModel);

                // Mapping entities to models and return
                return entities.AutoMap<NodeEntity, NodeFullResponseModel>();
            });
        }
        
        /// <summary>
        /// GET ALL NODES BY ANY CONDITION
        /// </summary>
        [HttpPost("{type}")]
        [ProducesResponseType(typeof(ResponsePagination<NodeFullResponseModel>), StatusCodes.Status200OK)]
        public async Task<IActionResult> GetAllNodes(string type, [FromBody] NodeQueryModel queryModel, [FromQuery] int page = 1, [FromQuery] int size = 20)
        {
            // Same flow as the untyped query, but with the item type taken from the route.
            return await ExecuteFunction<Pagination<NodeFullResponseModel>>(async (actor, appId) => {
                var applicationId = appId ?? actor.ApplicationId;
            
                // Validate page size
                if (size > MAX_PAGE_SIZE)
                {
                    throw new AggregateException($"Page size must be less than {MAX_PAGE_SIZE}.");
                }

                // Pagination into query model
                queryModel.PageSize = size;
                queryModel.CurrentPage = page;
                // The route type overwrites any Type sent in the body.
                queryModel.Type = type;

                // Recursive lookup is the default when the client leaves the flag unset, matching
                // the untyped endpoint.
                if (queryModel.GetRecursive == null)
                {
                    queryModel.GetRecursive = true;
                }

                // Call service
                var entities = await _nodeService.GetNodesByUserAsync(applicationId, actor, queryModel);

                // Mapping entities to models and return
                return entities.AutoMap<NodeEntity, NodeFullResponseModel>();
            });
        }
    }
}
