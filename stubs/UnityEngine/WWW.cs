// Part of the plain stand-in for Unity's engine API: WWW, making the real HTTP call (a POST of the form) in the
// background; a coroutine yielding it waits until it is done.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient s_Client = new HttpClient();

        readonly Task m_Request;

        public WWW(string url, WWWForm form)
        {
            var content = new ByteArrayContent(form.data);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            m_Request = Send(url, content);
        }

        async Task Send(string url, HttpContent content)
        {
            try
            {
                using (HttpResponseMessage response = await s_Client.PostAsync(url, content).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        // Null unless the request failed.
        public string error { get; private set; }

        public override bool keepWaiting => !m_Request.IsCompleted;
    }
}
