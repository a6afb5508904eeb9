namespace GALREVAN.FileManagementService.BaseApis
{
    /// <summary>
    /// Tells listeners that nodes changed; the node queries call none of its members.
    /// </summary>
    public interface INodeChangedBroadcaster
    {
    }
}
