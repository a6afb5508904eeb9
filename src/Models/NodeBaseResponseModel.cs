using System;

namespace GALREVAN.FileManagementService.Models
{
    /// <summary>
    /// The node fields every query answers with.
    /// </summary>
    public class NodeBaseResponseModel
    {
        public Guid Id { get; set; }

        public Guid? ParentId { get; set; }

        public string Name { get; set; } = default!;

        public string Type { get; set; } = default!;
    }
}
