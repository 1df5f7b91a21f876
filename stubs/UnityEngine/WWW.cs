// Stand-in for UnityEngine.WWW: a real HTTP GET; a coroutine that yields it waits until it is done.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// Dispose does nothing here, unlike Unity, which aborts and frees the request.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        private readonly Task<string> request;

        public WWW(string url)
        {
            request = client.GetStringAsync(url);
        }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        public string error
        {
            get
            {
                if (!request.IsCompleted || request.Status == TaskStatus.RanToCompletion)
                {
                    return null;
                }
                return request.Exception == null ? "cancelled" : request.Exception.GetBaseException().Message;
            }
        }

        public string text
        {
            get { return request.Status == TaskStatus.RanToCompletion ? request.Result : ""; }
        }

        public void Dispose()
        {
        }
    }
}
