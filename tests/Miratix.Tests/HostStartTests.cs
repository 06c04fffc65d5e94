/*
 * Starts the app and checks the seeded fee rates on a 1,000 × 10 buy: 10,000 plus 29.50 fees gives
 * 10,029.5000, or 10.0295 a share.
 */
using Android.App;
using Xunit;

namespace Miratix.Tests
{
    public class HostStartTests
    {
        [Fact]
        public void JournalShowsBuyOrderNetAmountWithSeededFees()
        {
            Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
            Host.Type("buyshares1", "1000");
            Host.Type("buyprice1", "10");
            Assert.Equal("10,029.5000", Host.Text("buynetamount1"));
            Assert.Equal("10.0295 / share", Host.Text("buyaveprice1"));
        }
    }
}
