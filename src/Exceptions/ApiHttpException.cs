using System;

namespace License.Library.Exceptions
{
    /// <summary>
    /// An error from the underlying http library when communicating with the API
    /// </summary>
    public class ApiHttpException : Exception
    {
        /// <summary>
        /// Keeps the underlying HTTP failure as InnerException.
        /// </summary>
        public ApiHttpException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ApiHttpException(string message) : base(message)
        {
        }
    }
}
