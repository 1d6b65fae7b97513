using System;

namespace License.Library.Exceptions
{
    /// <summary>
    /// An object contains a corrupt / manipulated integrity hash
    /// </summary>
    public class InvalidHashException : Exception
    {
    }
}
