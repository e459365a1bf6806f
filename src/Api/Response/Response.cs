/*
 * Generic API envelope of data, success flag, errors and message; the parameterless constructor
 * leaves Succeeded false, and the data constructor marks success.
 */
namespace PowerScan.Api.Response
{
    public class Response<T>
    {
        public Response() { }
        public Response(T data)
        {
            Succeeded = true;
            Message = string.Empty;
            Errors = null;
            Data = data;
        }

        public T Data { get; set; }
        public bool Succeeded { get; set; }
        public string[] Errors { get; set; }
        public string Message { get; set; }
    }
}
