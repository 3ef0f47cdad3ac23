/*
 * Encrypts and decrypts byte arrays with AES in CBC mode and PKCS7 padding. The key is the UTF-8
 * bytes of a string, and the IV comes from a timestamp through the shared GenerateIV helper.
 * Encrypt and Decrypt set up identical algorithm settings, and the IV is not written into the
 * output. A buffer therefore only round-trips when both calls get the same key and timestamp.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES是对定长分组加密的统称。它包括AES128，AES192和AES256，通常选用AES128。
/// 常用填充：Pkcs7
/// </summary>
public class AES : EncryptionAlgorithm
{
    const int KeySize = 256;
    const int BlockSize = 128;

    /// <summary>
    /// Returns ciphertext only, padded to whole 16-byte blocks. For example, 20 plaintext bytes
    /// give 32, and 16 bytes also give 32, because PKCS7 always adds some padding.
    /// </summary>
    public override byte[] Encrypt(byte[] plaintext, string key, long timestamp)
    {
        // The check counts characters, not bytes. The key's UTF-8 bytes go to the cipher
        // unchanged, so the 256-bit KeySize needs them to come to 32 bytes.
        if (key.Length < 32)
            throw new System.ArgumentException("密钥太短");

        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.KeySize = KeySize;
            aesAlg.BlockSize = BlockSize;
            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Padding = PaddingMode.PKCS7;

            aesAlg.Key = Encoding.UTF8.GetBytes(key);
            aesAlg.IV = GenerateIV(timestamp, aesAlg.BlockSize / 8);


            using (ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV))
            {
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(plaintext, 0, plaintext.Length);
                        // FlushFinalBlock writes the padded last block before the buffer is read;
                        // without it, ToArray would miss the tail of the ciphertext.
                        csEncrypt.FlushFinalBlock();
                        return msEncrypt.ToArray();
                    }
                }
            }
        }
    }

    public override byte[] Decrypt(byte[] ciphertext, int offset, int cnt, string key, long timestamp)
    {
        if (key.Length < 32)
            throw new System.ArgumentException("密钥太短");

        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.KeySize = KeySize;
            aesAlg.BlockSize = BlockSize;
            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Padding = PaddingMode.PKCS7;

            aesAlg.Key = Encoding.UTF8.GetBytes(key);
            aesAlg.IV = GenerateIV(timestamp, aesAlg.BlockSize / 8);

            using (ICryptoTransform encryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV))
            {
                // Wraps only the cnt bytes starting at offset, so ciphertext held inside a larger
                // buffer can be decrypted without copying it out first.
                using (MemoryStream msEncrypt = new MemoryStream(ciphertext, offset, cnt))
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Read))
                    {
                        using (MemoryStream msResult = new MemoryStream())
                        {
                            csEncrypt.CopyTo(msResult);
                            return msResult.ToArray();
                        }
                    }
                }
            }
        }
    }
}
