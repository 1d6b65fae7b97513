using System;

namespace License.Library.Exceptions
{
    /// <summary>
    /// An error from the license API
    /// </summary>
    public class ApiException : Exception
    {
        /// <summary>
        /// The HTTP Status code
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// The error message
        /// </summary>
        public new string Message { get; set; }

        /// <summary>
        /// The base Exception message stays unset. Only the hiding Message property carries the
        /// text.
        /// </summary>
        public ApiException(int status, string message)
        {
            this.Status = status;
            this.Message = message;
        }
    }
}
