/*
 * Encrypts and decrypts with AES-256 in ECB mode, where the timestamp is folded into the key
 * instead of serving as an IV. The first 16 UTF-8 bytes of the key string are joined with a
 * 16-byte timestamp IV to form the 32-byte cipher key. Both directions rebuild that key the same
 * way, so decryption needs the exact key string and timestamp used for encryption.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class AES_ECB : EncryptionAlgorithm
{
    const int KeySize = 256; // AES-256 密钥大小
    const int IvLength = 16; // AES 的 IV 长度（128位）

    public override byte[] Encrypt(byte[] plaintext, string key, long timestamp)
    {
        // Counts characters, not bytes, and requires exactly 32. Only the first 16 UTF-8 bytes of
        // the key ever reach the cipher.
        if (key.Length != 32) // AES-256 密钥必须是 32 字节
            throw new ArgumentException("密钥长度不正确");

        var iv = GenerateIV(timestamp, IvLength); // 生成 IV
        byte[] combinedKey = CombineKeyAndIV(key, iv); // 将 IV 混合进密钥

        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.KeySize = KeySize;
            aesAlg.BlockSize = 128;
            // ECB takes no IV, so the timestamp changes the result only through combinedKey.
            aesAlg.Mode = CipherMode.ECB;
            aesAlg.Padding = PaddingMode.PKCS7;
            aesAlg.Key = combinedKey; // 使用混合后的密钥进行加密

            using (ICryptoTransform encryptor = aesAlg.CreateEncryptor())
            {
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(plaintext, 0, plaintext.Length);
                        csEncrypt.FlushFinalBlock();
                        return msEncrypt.ToArray();
                    }
                }
            }
        }
    }

    public override byte[] Decrypt(byte[] ciphertext, int offset, int cnt, string key, long timestamp)
    {
        if (key.Length != 32) // AES-256 密钥必须是 32 字节
            throw new ArgumentException("密钥长度不正确");

        var iv = GenerateIV(timestamp, IvLength); // 生成 IV
        byte[] combinedKey = CombineKeyAndIV(key, iv); // 将 IV 混合进密钥

        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.KeySize = KeySize;
            aesAlg.BlockSize = 128;
            aesAlg.Mode = CipherMode.ECB;
            aesAlg.Padding = PaddingMode.PKCS7;
            aesAlg.Key = combinedKey; // 使用混合后的密钥进行解密

            using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
            {
                // Reads just the cnt bytes that start at offset within ciphertext.
                using (MemoryStream msDecrypt = new MemoryStream(ciphertext, offset, cnt))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (MemoryStream msResult = new MemoryStream())
                        {
                            csDecrypt.CopyTo(msResult);
                            return msResult.ToArray();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Bytes 0–15 of the result are the key's first 16 UTF-8 bytes, and bytes 16–31 are the IV. For
    /// timestamp 12345, the back half is the characters 1, 2, 3, 4, 5 followed by eleven '0' bytes.
    /// </summary>
    private byte[] CombineKeyAndIV(string key, byte[] iv)
    {
        // 将 key 和 IV 进行混合
        byte[] combinedKey = new byte[32]; // AES-256，密钥长度为32字节

        // 将前16个字节复制 key
        Buffer.BlockCopy(Encoding.UTF8.GetBytes(key), 0, combinedKey, 0, IvLength);

        // 将后16个字节复制 IV
        Buffer.BlockCopy(iv, 0, combinedKey, IvLength, IvLength);

        return combinedKey;
    }
}
