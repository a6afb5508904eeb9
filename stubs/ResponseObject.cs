// Stand-in for the maker's framework, which no registry serves:
// the answer envelope.
namespace GALREVAN.Framework.ApiUtils.Responses
{
    /// <summary>
    /// An answer: a code, a message and the data.
    /// </summary>
    public class ResponseObject<T>
    {
        public int Code { get; set; }

        public string Message { get; set; } = default!;

        public T? Data { get; set; }
    }
}
