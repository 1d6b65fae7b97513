using System;

namespace License.Library.Exceptions
{
    /// <summary>
    /// The response indicated that the client's ip address has been banned from the license server
    /// </summary>
    public class LicenseIpBlockedException : Exception
    {
    }
}
