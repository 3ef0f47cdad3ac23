/*
 * Round-trips the same UTF-8 bytes, mixed multibyte and ASCII text, through AES, AES_ECB and
 * XXTEA. Each cipher must differ from the plain bytes and decrypt back from an offset inside a
 * larger buffer. AES and AES_ECB must also give different ciphers for different third arguments.
 */
using System.Text;
using Xunit;

namespace Tests.Aot
{
    public class CryptoTests
    {
        const string Key = "0123456789abcdef0123456789abcdef";

        [Fact]
        public void EachAlgorithmDecryptsWhatItEncrypted()
        {
            var plain = Encoding.UTF8.GetBytes("登录数据 login payload 1234567");
            foreach (EncryptionAlgorithm algorithm in new EncryptionAlgorithm[] { new AES(), new AES_ECB(), new XXTEA() })
            {
                var cipher = algorithm.Encrypt(plain, Key, 1700000000123);
                Assert.NotEqual(plain, cipher);
                // The data sits inside a larger buffer, as it does in a received packet.
                var packet = new byte[cipher.Length + 7];
                cipher.CopyTo(packet, 3);
                Assert.Equal(plain, algorithm.Decrypt(packet, 3, cipher.Length, Key, 1700000000123));
            }
        }

        [Fact]
        public void AnotherTimestampGivesAnotherCipher()
        {
            var plain = Encoding.UTF8.GetBytes("same text, other time");
            Assert.NotEqual(new AES().Encrypt(plain, Key, 1), new AES().Encrypt(plain, Key, 2));
            Assert.NotEqual(new AES_ECB().Encrypt(plain, Key, 1), new AES_ECB().Encrypt(plain, Key, 2));
        }
    }
}
