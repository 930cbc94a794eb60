// Stands in for HttpClient.Send(HttpRequestMessage), the synchronous send that .NET 5 added to
// System.Net.Http and .NET Framework 4.8 lacks; files of the project call it. Like the .NET one it
// buffers the whole response content before it returns.
namespace System.Net.Http
{
    public static class HttpClientNet5
    {
        /// <summary>Sends the request and waits for the whole response (content read into memory).</summary>
        public static HttpResponseMessage Send(this HttpClient client, HttpRequestMessage request)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }
            return client.SendAsync(request, HttpCompletionOption.ResponseContentRead).GetAwaiter().GetResult();
        }
    }
}
