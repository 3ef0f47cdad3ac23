/// <summary>
/// Base for the launcher's ciphers. Subclasses encrypt a whole array and decrypt the cnt bytes
/// starting at offset, each keyed by a string and a timestamp; GenerateIV turns the timestamp into
/// IV bytes.
/// </summary>
public abstract class EncryptionAlgorithm
{
    public abstract byte[] Encrypt(byte[] plaintext, string key, long timestamp);

    public abstract byte[] Decrypt(byte[] ciphertext, int offset, int cnt, string key, long timestamp);

    /// <summary>
    /// 生成相应长度，用时间戳的字符串内容作为IV
    /// </summary>
    /// <param name="timestamp"></param>
    /// <param name="ivLength"></param>
    /// <returns></returns>
    protected static byte[] GenerateIV(long timestamp, int ivLength)
    {
        string timestampStr = timestamp.ToString();

        byte[] ivBytes = new byte[ivLength];
        // 初始化为 '0' (ASCII 48)，确保不会出现未初始化的部分
        for (int i = 0; i < ivLength; i++)
        {
            ivBytes[i] = (byte)'0';
        }

        // 将时间戳字符串的每个字符转换为字节并存入 IV 数组
        for (int i = 0; i < timestampStr.Length && i < ivLength; i++)
        {
            // Timestamp 12345 with length 16 gives 12345 then eleven '0' bytes. Longer decimal
            // strings keep only their first ivLength characters.
            ivBytes[i] = (byte)timestampStr[i];
        }

        return ivBytes;
    }
}
