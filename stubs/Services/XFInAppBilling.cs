// Stand-in for Plugin.XFInAppBilling (Google Play billing): answers unpaid; no products, a purchase fails as billing unavailable.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.XFInAppBilling
{
    public static class CrossXFInAppBilling
    {
        static readonly XFInAppBillingImplementation current = new XFInAppBillingImplementation();

        public static XFInAppBillingImplementation Current => current;
    }

    public class XFInAppBillingImplementation
    {
        /// <summary>
        /// Reports a connection at once without contacting Google Play, unlike the plugin.
        /// </summary>
        public Task<bool> ConnectAsync() => Task.FromResult(true);

        public void Disconnect() { }

        /// <summary>
        /// Gives an empty list for any ids in this stub; the plugin queries Google Play for them.
        /// </summary>
        public Task<IEnumerable<InAppBillingProduct>> GetProductsAsync(List<string> productIds, ItemType itemType) =>
            Task.FromResult<IEnumerable<InAppBillingProduct>>(new List<InAppBillingProduct>());

        /// <summary>
        /// Every purchase fails with BillingUnavailable, whatever the arguments, unlike the
        /// plugin's Google Play purchase flow.
        /// </summary>
        public Task<PurchaseResult> PurchaseAsync(string productId, ItemType itemType, string payloadNonce = null, IInAppBillingVerifyPurchase verifier = null) =>
            Task.FromException<PurchaseResult>(new InAppBillingPurchaseException(PurchaseError.BillingUnavailable, "Billing service unavailable on device."));
    }

    public interface IInAppBillingVerifyPurchase
    {
        Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null);
    }

    public class PurchaseResult
    {
        public PurchaseState PurchaseState { get; set; }
        public DateTime? ExpirationDate { get; set; }
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public string CurrencyCode { get; set; }
        public string LocalizedPrice { get; set; }
    }

    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public enum PurchaseState
    {
        Purchased
    }

    public enum PurchaseError
    {
        AppStoreUnavailable,
        BillingUnavailable,
        PaymentInvalid,
        PaymentNotAllowed
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error, string message = null) : base(message ?? error.ToString())
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }
}

namespace XFInAppBilling
{
    // The app imports this namespace and calls nothing in it.
    internal static class NamespaceMarker { }
}
