using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace GALREVAN.FileManagementService.Apis.Models
{
    /// <summary>
    /// Sets one searchability flag for every node listed. Omitting IsSearchable sends false.
    /// </summary>
    public class NodeIsSearchableUpdateRequestModel
    {
        /// <summary>
        /// Node Ids.
        /// </summary>
        public virtual List<Guid> NodeIds { get; set; } = default!;

        /// <summary>
        /// TRUE/FALSE to set is searchable or not.
        /// </summary>
        public bool IsSearchable { get; set; } = default!;
    }
}
