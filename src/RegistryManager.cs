using Microsoft.Win32;

namespace License.Library
{
    /// <summary>
    /// Reads and writes the values of one registry key
    /// </summary>
    public class RegistryManager
    {
        private readonly RegistryKey key;

        public RegistryManager(RegistryKey key)
        {
            this.key = key;
        }

        /// <summary>
        /// Stores the value under the given name in the key
        /// </summary>
        /// <param name="value"></param>
        /// <param name="name"></param>
        public void WriteValue(object value, string name)
        {
            this.key.SetValue(name, value);
        }

        /// <summary>
        /// Returns the value stored under the given name, or null where there is none
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public object GetValue(string name)
        {
            return this.key.GetValue(name);
        }
    }
}
