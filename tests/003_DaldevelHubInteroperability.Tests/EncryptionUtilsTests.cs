using System;
using System.IO;
using System.Text;
using Daldevel.Hub.Interoperability.Common;
using Xunit;

namespace Daldevel.Hub.Interoperability.Tests
{
    public class EncryptionUtilsTests
    {
        private static readonly byte[] Plain = Encoding.UTF8.GetBytes("plain text, longer than one block");

        [Fact]
        public void AesWithIV_RoundTripsWithAFreshIVEachTime()
        {
            var key = EncryptionUtils.AesGenerateKey();

            var first = EncryptionUtils.AesWithIVEncrypt(Plain, key);
            var second = EncryptionUtils.AesWithIVEncrypt(Plain, key);

            Assert.NotEqual(first, second);
            Assert.Equal(Plain, EncryptionUtils.AesWithIVDecrypt(first, key));
            Assert.Null(EncryptionUtils.AesWithIVDecrypt(new byte[16], key));
            Assert.Null(EncryptionUtils.AesWithIVDecrypt(first, EncryptionUtils.AesGenerateKey()));
        }

        [Fact]
        public void KeyedEncryption_RoundTripsStringsAndStreams()
        {
            var cipher = EncryptionUtils.Encrypt("secret", "key one");

            Assert.Equal("secret", EncryptionUtils.Decrypt(cipher, "key one"));
            Assert.NotEqual("secret", EncryptionUtils.Decrypt(cipher, "key two"));
            Assert.Null(EncryptionUtils.Decrypt("not base 64!", "key one"));

            var stream = EncryptionUtils.Encrypt(new MemoryStream(Plain), "key one");
            Assert.Equal(Plain, EncryptionUtils.Decrypt(((MemoryStream)stream).ToArray(), "key one"));
        }

        [Fact]
        public void SaltedEncryption_RoundTrips()
        {
            var cipher = new MemoryStream();
            Assert.True(EncryptionUtils.EncryptWithSalt(new MemoryStream(Plain), cipher, "pass phrase", "salt value", "1234567890abcdef"));

            Assert.Equal(Plain, EncryptionUtils.DecryptWithSalt(cipher.ToArray(), "pass phrase", "salt value", "1234567890abcdef"));
        }

        [Fact]
        public void GibberishAes_ReadsOpenSslTextAndRoundTrips()
        {
            Assert.Equal("hello hub", EncryptionUtils.GibberishAesDecrypt("U2FsdGVkX1/TixpqOhoIOpfAXz9/Y61iaQ/QrlaHQpo=", "vault-key"));

            var cipher = EncryptionUtils.GibberishAesEncrypt("hello hub", "vault-key");

            Assert.StartsWith("U2FsdGVkX1", cipher);
            Assert.Equal("hello hub", EncryptionUtils.GibberishAesDecrypt(cipher, "vault-key"));
            Assert.Null(EncryptionUtils.GibberishAesEncrypt("hello hub", ""));
        }

        [Fact]
        public void Hashes_MatchKnownValues()
        {
            Assert.Equal("ddaf35a193617abacc417349ae20413112e6fa4e89a97ea20a9eeee64b55d39a2192992a274fc1a836ba3c23a3feebbd454d4423643ce80e2a9ac94fa54ca49f", EncryptionUtils.CreateSHAHash("abc"));
            Assert.Equal("97yD9DBThCSxMpjmqm+xQ+9NWaFJRhdZl0edvC0aPNg=", EncryptionUtils.CreateHMACSHA256Hash("The quick brown fox jumps over the lazy dog", "key"));
            Assert.Null(EncryptionUtils.CreateSHAHash(""));
            Assert.Null(EncryptionUtils.HashPassword("password", EncryptionUtils.GenerateSalt(), "NoSuchAlgorithm"));
        }

        [Fact]
        public void GenerateSalt_GivesSixteenRandomBytes()
        {
            var salt = EncryptionUtils.GenerateSalt();

            Assert.Equal(16, Convert.FromBase64String(salt).Length);
            Assert.NotEqual(salt, EncryptionUtils.GenerateSalt());
        }

        [Fact]
        public void IsDPAPISupported_ProbesAndRemovesItsTestFile()
        {
            var supported = EncryptionUtils.IsDPAPISupported;

            var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Daldevel";
            Assert.False(File.Exists(Path.Combine(folder, "dpapitest")));
            Assert.Equal(supported, EncryptionUtils.IsDPAPISupported);
        }
    }
}
