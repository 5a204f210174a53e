namespace TelreRo.Common
{
    /// <summary>
    /// A licence key as read from the licence file.
    /// No key scheme is known to this library, so the only genuine keys are the two that LicenseManager itself
    /// writes: the uninitialised licence and the trial licence. Any other key is not genuine.
    /// </summary>
    public class License
    {
        private const string UninitializedKey = "Uninitialized";
        private const string TrialKey = "DEMO";

        private readonly string keyValue;
        private readonly int productId;

        /// <summary>
        /// The key is stored as given. With a null key, KeyValue is null and IsGenuine is false.
        /// </summary>
        public License(string decryptedKey, int productId)
        {
            this.keyValue = decryptedKey;
            this.productId = productId;
        }

        /// <summary>
        /// Gets the licence key.
        /// </summary>
        public string KeyValue
        {
            get { return keyValue; }
        }

        /// <summary>
        /// Gets whether the licence key is genuine.
        /// </summary>
        public bool IsGenuine
        {
            // The comparison is ordinal and case-sensitive, so "demo" or "DEMO " are not genuine.
            get { return keyValue == UninitializedKey || keyValue == TrialKey; }
        }
    }
}
