using System;
using System.ComponentModel.DataAnnotations;

namespace GALREVAN.FileManagementService.Apis.Models
{
    /// <summary>
    /// Identifies one node by id. NodeId is marked Required.
    /// </summary>
    public class RelatedObjectRequestModel
    {
        /// <summary>
        /// Node id that need to move
        /// </summary>
        [Required]
        public Guid NodeId { get; set; } = default!;
    }
}
