using System.IO;
using SafeBodyguard.Models.INI;
using Xunit;

namespace SafeBodyguard.Tests
{
    public class ModelsTests
    {
        [Fact]
        public void CryptItRoundTrips()
        {
            Assert.Equal("5", Encryption.DecryptIt(Encryption.CryptIt("5")));
        }
    }
}
