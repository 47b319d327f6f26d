// A stand-in for Unity's WWW and WWWForm (part of the Unity engine, not rebuilt): the request is a
// real one, made through .NET's HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    /// <summary>
    /// A GET, or a POST of the form's fields. error is set when the request fails or the answer is
    /// not 2xx; text holds the body.
    /// </summary>
    public class WWW : IDisposable
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private readonly Task request;

        public string error { get; private set; }
        public string text { get; private set; }

        public bool isDone { get { return request.IsCompleted; } }

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            request = Fetch(url, form);
        }

        private async Task Fetch(string url, WWWForm form)
        {
            try
            {
                using (HttpResponseMessage response = form == null
                    ? await client.GetAsync(url, cancel.Token)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields), cancel.Token))
                {
                    text = await response.Content.ReadAsStringAsync(cancel.Token);
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        /// <summary>
        /// Aborts a request that is still running.
        /// </summary>
        public void Dispose()
        {
            cancel.Cancel();
        }
    }
}
