using System;

namespace GALREVAN.FileManagementService.Entities
{
    /// <summary>
    /// A folder or file of one application, as kept in the data file.
    /// </summary>
    public class NodeEntity
    {
        public Guid Id { get; set; }

        public Guid ApplicationId { get; set; }

        /// <summary>
        /// Null at the top level.
        /// </summary>
        public Guid? ParentId { get; set; }

        public string Name { get; set; } = default!;

        public string Type { get; set; } = default!;

        /// <summary>
        /// ID of the user who owns the node.
        /// </summary>
        public Guid OwnerId { get; set; }
    }
}
