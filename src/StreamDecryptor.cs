/// <summary>
/// Decodes data in place and returns that same array, using key bytes 0 to 2 and the data length.
/// Each byte is XORed with key[1], the previous input byte plus 3 (for the first byte, a value from
/// the length and key[1]), and a keystream byte taken low byte first from the top 16 bits of a
/// linear congruential seed stepped every two bytes.
/// </summary>
internal static class StreamDecryptor
{
    public static byte[] Decrypt(byte[] key, byte[] data)
    {
        byte foo = key[1];
        int length = data.Length;
        byte previous = (byte) ((length + 11) ^ (foo + 7));
        uint seed = (uint)(key[0] | (key[2] << 8)) + (uint)(previous << 3);
        ushort stream = 0;
        for (int i = 0; i < length; i++)
        {
            if ((i & 1) == 0)
            {
                seed = seed * 214013u + 2531011u;
                stream = (ushort)(seed >> 16);
            }
            byte streamByte = (byte)stream;
            stream >>= 8;
            byte current = data[i];
            data[i] = (byte)(current ^ foo ^ (previous + 3) ^ streamByte);
            previous = current;
        }
        var result = data;
        return result;
    }
}
