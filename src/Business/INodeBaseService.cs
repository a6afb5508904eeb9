namespace GALREVAN.FileManagementService.Business
{
    /// <summary>
    /// Node base service; the node queries call none of its members.
    /// </summary>
    public interface INodeBaseService
    {
    }
}
