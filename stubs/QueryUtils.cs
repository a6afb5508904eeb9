// Stand-in for the maker's framework, which no registry serves:
// turns the API's sort input into an ordering.
namespace GALREVAN.Framework.ApiUtils
{
    /// <summary>
    /// Query input helpers.
    /// </summary>
    public static class QueryUtils
    {
        /// <summary>
        /// "type,-name" becomes "type, name desc"; null or empty becomes "".
        /// </summary>
        public static string FormatSortInput(string? sort)
        {
            return string.Join(", ", (sort ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(field => field.StartsWith('-') ? field[1..] + " desc" : field));
        }
    }
}
