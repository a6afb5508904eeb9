namespace GALREVAN.FileManagementService.Models
{
    /// <summary>
    /// Filter, sort and paging of the node queries.
    /// </summary>
    public class NodeQueryModel
    {
        public int? PageSize { get; set; }

        public int? CurrentPage { get; set; }

        /// <summary>
        /// TRUE: nodes at every depth; FALSE: top-level nodes only.
        /// </summary>
        public bool? GetRecursive { get; set; }

        public string? Type { get; set; }

        /// <summary>
        /// Comma list of node fields, a leading "-" for descending (ex: type,-name).
        /// </summary>
        public string? Sort { get; set; }
    }
}
