// Stand-in for the maker's framework, which no registry serves:
// sorting and paging of a sequence, the sort applied with System.Linq.Dynamic.Core.
using System.Linq.Dynamic.Core;

namespace GALREVAN.Framework.Common.Extensions
{
    /// <summary>
    /// Paging of sequences.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Sorts by orderBy (Dynamic LINQ ordering; none keeps the order) and takes one page.
        /// </summary>
        public static Pagination<T> GetPaged<T>(this IEnumerable<T> source, int page, int size, string? orderBy)
        {
            var items = source.ToList();
            var query = items.AsQueryable();
            if (!string.IsNullOrEmpty(orderBy))
            {
                query = query.OrderBy(orderBy);
            }
            return new Pagination<T>
            {
                Content = query.Skip((page - 1) * size).Take(size).ToList(),
                CurrentPage = page,
                PageSize = size,
                TotalRecords = items.Count
            };
        }
    }
}
