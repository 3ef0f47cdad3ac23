/*
 * Block cipher over 32-bit words, keyed by the first 32 UTF-8 bytes of the key string. Encrypt
 * writes a 4-byte plaintext length, zero-pads the data to whole words, and runs Btea forward over
 * them. Decrypt reads that length back, runs Btea backward, and cuts the result to it. Output is
 * always 4 bytes plus the plaintext length rounded up to a multiple of 4.
 */
using System;
using System.Text;

public class XXTEA : EncryptionAlgorithm
{
    const uint DELTA = 0x9e3779b9;

    static uint MX(uint sum, uint y, uint z, uint p, uint e, uint[] k)
    {
        return (((z >> 5 ^ y << 2) + (y >> 3 ^ z << 4)) ^ ((sum ^ y) + (k[p & 3 ^ e] ^ z)));
    }

    /// <summary>
    /// A positive n encrypts n words in place, a negative n decrypts -n words, and n of -1, 0 or 1
    /// leaves v untouched. The round count is q = 6 + 52 / n: 2 words get 32 rounds and 10 words
    /// get 11.
    /// </summary>
    static void Btea(uint[] v, int n, uint[] k)
    {
        uint z, y, sum, e;
        uint p, q;
        if (n > 1)          /* 编码 */
        {
            q = (uint)(6 + 52 / n);
            z = v[n - 1];
            sum = 0;
            do
            {
                sum += DELTA;
                e = (sum >> 2) & 3;
                for (p = 0; p < n - 1; p++)
                {
                    y = v[p + 1];
                    z = v[p] += MX(sum, y, z, p, e, k);
                }
                y = v[0];
                z = v[n - 1] += MX(sum, y, z, p, e, k);
            } while (--q > 0);
        }
        else if (n < -1)  /* 解码 */
        {
            n = -n;
            q = (uint)(6 + 52 / n);
            // Decryption starts sum at the value encryption ended with and walks the words in
            // reverse. It stops when sum returns to 0.
            sum = q * DELTA;
            y = v[0];
            do
            {
                e = (sum >> 2) & 3;
                for (p = (uint)(n - 1); p > 0; p--)
                {
                    z = v[p - 1];
                    y = v[p] -= MX(sum, y, z, p, e, k);
                }
                z = v[n - 1];
                y = v[0] -= MX(sum, y, z, p, e, k);
            } while ((sum -= DELTA) != 0);
        }
    }

    public override byte[] Encrypt(byte[] plaintext, string key, long timestamp)
    {
        // At least 32 characters encode to at least 32 UTF-8 bytes, which the copy into eight
        // uints needs.
        if (key.Length < 32)
            throw new System.ArgumentException("密钥太短");

        uint[] k = new uint[8];

        Buffer.BlockCopy(Encoding.UTF8.GetBytes(key), 0, k, 0, sizeof(byte) * 32);

        // 获取明文长度
        int plaintextLength = plaintext.Length;

        // 计算 padding 后的长度
        int paddedLength = (plaintextLength + 3) / 4 * 4; // 向上取整为 4 的倍数

        // 创建包含长度前缀和 padding 的结果数组
        byte[] result = new byte[4 + paddedLength]; // 4字节存储长度，后续存储 padding 后的数据

        // 写入明文长度到结果数组前 4 字节
        BitConverter.GetBytes(plaintextLength).CopyTo(result, 0);

        // 复制明文到结果数组
        Buffer.BlockCopy(plaintext, 0, result, 4, plaintextLength);

        // 创建加密数组 v，将结果数组转换为 uint[] 形式
        uint[] v = new uint[paddedLength / 4];
        // A 5-byte plaintext pads to 8 bytes, so result is 12 bytes and v holds 2 words. A
        // plaintext of 1 to 4 bytes makes a single word, which Btea leaves as is.
        Buffer.BlockCopy(result, 4, v, 0, paddedLength);

        // 调用 Btea 方法进行加密操作
        Btea(v, v.Length, k);

        // 将加密后的结果写回结果数组
        Buffer.BlockCopy(v, 0, result, 4, paddedLength);

        return result;
    }

    public override byte[] Decrypt(byte[] ciphertext, int offset, int cnt, string key, long timestamp)
    {
        if (key.Length < 32)
            throw new System.ArgumentException("密钥太短");

        var k = new uint[8];
        Buffer.BlockCopy(Encoding.UTF8.GetBytes(key), 0, k, 0, sizeof(byte) * 32);

        // 确保 count 是 4 的倍数
        if (cnt % 4 != 0 || cnt < 4)
            throw new ArgumentException("无效的密文长度");

        byte[] oldBytes = new byte[cnt];
        Buffer.BlockCopy(ciphertext, offset, oldBytes, 0, cnt);

        // 读取原始明文长度（前 4 字节）
        int originalLength = (int)BitConverter.ToInt32(oldBytes, 0);

        // 验证原始长度是否合法
        if (originalLength < 0 || originalLength > cnt - 4)
            throw new ArgumentException("解密后的数据长度无效");

        uint[] v = new uint[(cnt - 4) / 4];
        Buffer.BlockCopy(oldBytes, 4, v, 0, cnt - 4);

        // Mirrors Encrypt: a length of 4 or less means one word, which Btea never changed, so it
        // is not run here.
        if (originalLength > 4)
            Btea(v, -v.Length, k);

        // 提取原始明文数据
        byte[] oldData = new byte[originalLength];
        Buffer.BlockCopy(v, 0, oldData, 0, originalLength);

        return oldData;
    }
}
