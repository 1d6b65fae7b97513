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
        /// The text is passed to the base Exception as well, so a caller that catches Exception
        /// sees it too.
        /// </summary>
        public ApiException(int status, string message) : base(message)
        {
            this.Status = status;
            this.Message = message;
        }
    }
}
