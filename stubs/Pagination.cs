// Stand-in for the maker's framework, which no registry serves:
// one page of items.
namespace GALREVAN.Framework.Common
{
    /// <summary>
    /// One page of items, with its number, its size and the count of all matching items.
    /// </summary>
    public class Pagination<T>
    {
        public List<T> Content { get; set; } = new();

        public int CurrentPage { get; set; }

        public int PageSize { get; set; }

        public int TotalRecords { get; set; }
    }
}
