using System;
using System.ComponentModel.DataAnnotations;

namespace GALREVAN.FileManagementService.Apis.Models
{
    /// <summary>
    /// Request shape for one paragraph of node content. Id identifies this content and NodeId the
    /// node that owns it.
    /// </summary>
    public class NodeContentRequestModel
    {
        #region properties

        /// <summary>
        /// ID of current file manager.
        /// </summary>
        public virtual Guid Id { get; set; } = default!;

        /// <summary>
        /// ID of node
        /// </summary>
        public virtual Guid NodeId { get; set; } = default!;

        /// <summary>
        /// Type of content (ex: T1, T2, T3...)
        /// </summary>
        [StringLength(20)]
        public string? ContentType { get; set; } = default!;

        /// <summary>
        /// Content of paragraph
        /// </summary>
        public virtual string? ParagraphContent { get; set; } = default!;

        #endregion
    }
}
