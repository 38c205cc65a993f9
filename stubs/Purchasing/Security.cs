// Stand-in for Unity IAP's UnityEngine.Purchasing.Security (receipt validation: refuses every receipt).
using System;

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string productID { get; }
        public DateTime purchaseDate { get; }
        public string transactionID { get; }
        public int purchaseState { get; }
        public string purchaseToken { get; }
    }

    public class UnityChannelReceipt : IPurchaseReceipt
    {
        public string productID { get; }
        public DateTime purchaseDate { get; }
        public string transactionID { get; }
    }

    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        public string productID { get; }
        public DateTime purchaseDate { get; }
        public string transactionID { get; }
        public string originalTransactionIdentifier { get; }
        public DateTime subscriptionExpirationDate { get; }
        public DateTime cancellationDate { get; }
        public int quantity { get; }
    }

    public static class GooglePlayTangle { public static byte[] Data() { return new byte[0]; } }
    public static class AppleTangle { public static byte[] Data() { return new byte[0]; } }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

        // No store keys here: no receipt can be proven.
        public IPurchaseReceipt[] Validate(string receipt)
        {
            throw new IAPSecurityException("receipt refused: no store to validate against");
        }
    }
}
