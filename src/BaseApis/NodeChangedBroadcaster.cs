namespace GALREVAN.FileManagementService.BaseApis
{
    /// <summary>
    /// The broadcaster the controllers are given; the queries change no node, so it sends nothing.
    /// </summary>
    public class NodeChangedBroadcaster : INodeChangedBroadcaster
    {
    }
}
