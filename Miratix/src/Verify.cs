using System.Threading.Tasks;
using Plugin.InAppBilling;

namespace Miratix
{
    /// <summary>
    /// Purchase verifier handed to billing. It holds no licence key, so it cannot check a
    /// signature and refuses every purchase.
    /// </summary>
    public class Verify : IInAppBillingVerifyPurchase
    {
        public Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null)
        {
            return Task.FromResult(false);
        }
    }
}
