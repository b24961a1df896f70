using System;
using System.Threading.Tasks;

namespace AlraDor.API
{
    /// <summary>
    /// Provides factory methods for endpoint requests.
    /// </summary>
    public static class EndpointFactory
    {
        /// <summary>
        /// Requests data asynchronously from the specified function and invokes a callback when the request is successful.
        /// </summary>
        /// <typeparam name="T">The type of the result.</typeparam>
        /// <param name="function">The function to request data from.</param>
        /// <param name="onRequestSuccessful">The callback to invoke when the request is successful.</param>
        public static void RequestDataAsync<T>(Func<T> function, Action<T> onRequestSuccessful) where T : ResultBase
        {
            // The function runs on a pool thread and this call blocks until it finishes;
            // exceptions surface from Wait as AggregateException.
            var func = Task<T>.Factory.StartNew(function);
            func.Wait();

            // The callback runs on the calling thread with whatever result came back, including
            // failed ones.
            onRequestSuccessful(func.Result);
        }
    }
}
