// Stand-in for Plugin.InAppBilling (Google Play billing): answers unpaid; only test code may fill OwnedPurchases.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        static readonly IInAppBilling current = new InAppBillingImplementation();

        public static bool IsSupported => true;

        public static IInAppBilling Current => current;
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(bool enablePendingPurchases = true);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null);
        Task<bool> AcknowledgePurchaseAsync(string purchaseToken);
    }

    public interface IInAppBillingVerifyPurchase
    {
        Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null);
    }

    /// <summary>
    /// The store as seen from this device: it connects, serves no product details and holds the
    /// purchases in OwnedPurchases, which is empty, so the user is unpaid and a purchase fails as
    /// the library reports billing unavailable. Only test code adds purchases to the list; then
    /// they are listed, and a purchase of a product in the list returns it.
    /// </summary>
    public class InAppBillingImplementation : IInAppBilling
    {
        public static List<InAppBillingPurchase> OwnedPurchases { get; } = new List<InAppBillingPurchase>();

        /// <summary>
        /// Answers connected without reaching any store.
        /// </summary>
        public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        /// <summary>
        /// Answers no products for any ids; the library returns the store's details for those it
        /// finds.
        /// </summary>
        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds) =>
            Task.FromResult<IEnumerable<InAppBillingProduct>>(new List<InAppBillingProduct>());

        public async Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null)
        {
            var valid = new List<InAppBillingPurchase>();
            foreach (var purchase in OwnedPurchases.ToList())
                if (await Verified(purchase, verifyPurchase))
                    valid.Add(purchase);
            return valid;
        }

        public async Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null)
        {
            var purchase = OwnedPurchases.FirstOrDefault(p => p.ProductId == productId);
            if (purchase == null)
                throw new InAppBillingPurchaseException(PurchaseError.BillingUnavailable, "Billing service unavailable on device.");
            return await Verified(purchase, verifyPurchase) ? purchase : null;
        }

        public Task<bool> AcknowledgePurchaseAsync(string purchaseToken)
        {
            // Acknowledges only a purchase in OwnedPurchases; any other token answers false
            // without asking the store.
            var purchase = OwnedPurchases.FirstOrDefault(p => p.PurchaseToken == purchaseToken);
            if (purchase == null)
                return Task.FromResult(false);
            purchase.IsAcknowledged = true;
            return Task.FromResult(true);
        }

        static async Task<bool> Verified(InAppBillingPurchase purchase, IInAppBillingVerifyPurchase verifyPurchase) =>
            verifyPurchase == null || await verifyPurchase.VerifyPurchase(purchase.OriginalJson, purchase.Signature, purchase.ProductId, purchase.Id);
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public DateTime TransactionDateUtc { get; set; }
        public string ProductId { get; set; }
        public bool AutoRenewing { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
        public ConsumptionState ConsumptionState { get; set; }
        public bool IsAcknowledged { get; set; }
        public string Payload { get; set; }
        public string OriginalJson { get; set; }
        public string Signature { get; set; }
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public string LocalizedPrice { get; set; }
    }

    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    /// <summary>
    /// Only two states here; the library's enum has more.
    /// </summary>
    public enum PurchaseState
    {
        Purchased,
        PaymentPending
    }

    public enum ConsumptionState
    {
        NoYetConsumed,
        Consumed
    }

    /// <summary>
    /// Only four errors here; the library's enum has more.
    /// </summary>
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
