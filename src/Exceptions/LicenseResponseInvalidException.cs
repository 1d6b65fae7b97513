using System;

namespace License.Library.Exceptions
{
    /// <summary>
    /// The response indicated that the current software can't be run, or there was a problem processing the request
    /// </summary>
    public class LicenseResponseInvalidException : Exception
    {
    }
}
