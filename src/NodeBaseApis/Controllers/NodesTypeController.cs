namespace GALREVAN.FileManagementService.NodeBaseApis.Controllers
{
    /// <summary>
    /// Names the log category of the node controllers; it has no routes.
    /// </summary>
    public class NodesTypeController
    {
    }
}
