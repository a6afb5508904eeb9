using System;

namespace GALREVAN.FileManagementService.Models
{
    /// <summary>
    /// The base node fields and the rest of the node's.
    /// </summary>
    public class NodeFullResponseModel : NodeBaseResponseModel
    {
        public Guid ApplicationId { get; set; }

        public Guid OwnerId { get; set; }
    }
}
