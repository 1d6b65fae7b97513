using System;

namespace License.Library.Exceptions
{
    /// <summary>
    /// A response from the API contained an unexpected hash value (possibly hashed with a non-public encryption key)
    /// </summary>
    public class InvalidResponseHashException : Exception
    {
        /// <summary>
        /// The expected hash of the response
        /// </summary>
        public string ExpectedHash { get; set; }
        /// <summary>
        /// The received hash from the API
        /// </summary>
        public string ReceivedHash { get; set; }

        /// <summary>
        /// Both hashes are kept, so a caller can report the mismatch.
        /// </summary>
        public InvalidResponseHashException(string expected, string received)
        {
            this.ExpectedHash = expected;
            this.ReceivedHash = received;
        }
    }
}
