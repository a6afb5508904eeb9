using Microsoft.AspNetCore.Mvc;
using GALREVAN.FileManagementService.Business;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.Framework.Business;

namespace GALREVAN.FileManagementService.BaseApis.Controllers
{
    /// <summary>
    /// Base of the node controllers: runs an action for the calling user and wraps its answer.
    /// </summary>
    public abstract class NodeControllerBase : ControllerBase
    {
        protected readonly INodeService _nodeService;
        private readonly ILogger _logger;
        private readonly IHttpRequestHelper? _httpRequestHelper;

        protected NodeControllerBase(INodeService nodeService, INodeChangedBroadcaster nodeChangedBroadcaster, ILogger logger)
            : this(nodeService, nodeChangedBroadcaster, null, logger)
        {
        }

        protected NodeControllerBase(INodeService nodeService, INodeChangedBroadcaster nodeChangedBroadcaster, IHttpRequestHelper? httpRequestHelper, ILogger logger)
        {
            _nodeService = nodeService;
            _httpRequestHelper = httpRequestHelper;
            _logger = logger;
        }

        /// <summary>
        /// Runs the function with the calling user and the explicit application id, if any:
        /// 200 with its result, or 400 with the message of what it threw.
        /// </summary>
        protected async Task<IActionResult> ExecuteFunction<T>(Func<RequestUser, Guid?, Task<T>> function)
        {
            try
            {
                var helper = _httpRequestHelper ?? HttpContext.RequestServices.GetRequiredService<IHttpRequestHelper>();
                var data = await function(helper.GetUser(Request), helper.GetApplicationId(Request));
                return Ok(new ResponseObject<T> { Code = StatusCodes.Status200OK, Message = "Success", Data = data });
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Request failed");
                return BadRequest(new ResponseObject<T> { Code = StatusCodes.Status400BadRequest, Message = ex.Message });
            }
        }
    }
}
