/*
 * Returns strings by numeric id from an encoded embedded resource and caches them. The first
 * uncached call opens the resource, reads its key header and the assembly's public key token, and
 * sets state from the caller's stack frame. Each id then gives a stream position whose entry is
 * decoded by StreamDecryptor, optionally XORed with the token, optionally decompressed and turned
 * into a string.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static class StringResolver
{
    private static BinaryReader reader;
    private static byte[] sharedKey;
    /// <summary>
    /// Used when there is no shared key: -1 means each entry stores its own key length; any other
    /// value is the key length of every entry.
    /// </summary>
    private static short keyLength;
    /// <summary>
    /// Starts at 1610370 and is XORed according to the caller's frame; GetString keeps the decoded
    /// text only when state ends at 1607814.
    /// </summary>
    private static int state;
    private static byte[] tokenKey;
    private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(147);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetString(int ofs)
    {
        lock (cache)
        {
            string res;
            if (cache.TryGetValue(ofs, out res))
                return res;

            if (reader == null)
            {
                var @this = Assembly.GetExecutingAssembly();
                var assembly = Assembly.GetCallingAssembly();
                state = 1610370;

                var stream = @this.GetManifestResourceStream("\u2009\u2002\u2006\u2008\u2003\u2001\u2002\u2003\u200B\u2002\u2001");

                // Skipping GetString's own frame makes frame 0 the caller; a missing frame, a null
                // declaring type or RuntimeMethodHandle as the declaring type each alter state.
                int skip = 1;
                var frames = new System.Diagnostics.StackTrace(skip, false);
                state ^= 6470 | skip;
                skip--;
                var frame = frames.GetFrame(skip);
                var method = (frame == null) ? null : frame.GetMethod();
                state ^= skip + 128;
                var declaringType = (method == null) ? null : method.DeclaringType;
                if (frame == null)
                    state ^= 219315;

                var isDynamic = declaringType == typeof(RuntimeMethodHandle);
                state ^= 160;
                if (!isDynamic)
                {
                    isDynamic = declaringType == null;
                    if (isDynamic)
                        state ^= 219283;
                }
                if (isDynamic == (frames != null))
                    state ^= 32;
                state ^= 6502 | skip + 1;

                reader = new BinaryReader(stream);
                // The header's first short, XORed with 1786, is either the shared key's byte count
                // or zero, in which case a second short gives keyLength.
                var key = (short)(reader.ReadInt16() ^ 1786);
                if (key == 0) keyLength = (short)(reader.ReadInt16() ^ -7920);
                else sharedKey = reader.ReadBytes(key);

                assembly = @this;
                AssemblyName an;
                try { an = assembly.GetName(); }
                catch { an = new AssemblyName(assembly.FullName); }

                tokenKey = an.GetPublicKeyToken();
                if (tokenKey != null && tokenKey.Length == 0) tokenKey = null;

                state = state & 268435314 ^ 6788;
            }

            // Each id XORed with 70974016 gives the byte position of its entry.
            int pos = ofs ^ 70974016;
            reader.BaseStream.Position = pos;

            byte[] decKey;
            if (sharedKey != null)
                decKey = sharedKey;
            else
            {
                short len;
                if (keyLength == -1)
                    len = (short) (reader.ReadInt16() ^ -9271 ^ pos);
                else
                    len = keyLength;

                if (len == 0)
                    decKey = null;
                else
                    decKey = reader.ReadBytes(len);
            }

            // The length word carries two flags: bit 31 marks one byte per char and bit 30 marks
            // compressed data; the low 30 bits give the stored byte count.
            int codedLen = reader.ReadInt32() ^ pos ^ 1240717078;
            bool isSingleByte = ((codedLen & 0x80000000) != 0);
            bool isSpecial = ((codedLen & 0x40000000) != 0);
            codedLen &= 0x3fffffff;

            var codedData = StreamDecryptor.Decrypt(decKey, reader.ReadBytes(codedLen));

            // With state at 1607814, this XOR runs only when a token exists.
            if ((tokenKey != null) != (state != 1607814))
            {
                for (int i = 0; i < codedLen; i++)
                {
                    var data = tokenKey[i & 7];
                    // Each token byte is rotated left by 3; for example 0x81 becomes 0x0C.
                    data = (byte)(data << 3 | data >> 5);
                    codedData[i] = (byte)(codedData[i] ^ data);
                }
            }

            int check = state - 12;

            byte[] decoded;
            int decLen;

            if (!isSpecial)
            {
                decoded = codedData;
                decLen = codedLen;
            }
            else
            {
                // The first four bytes hold the decoded length, byte 1 highest, then bytes 0, 3
                // and 2.
                decLen = codedData[2] | (codedData[0] << 16) | (codedData[3] << 8) | (codedData[1] << 24);
                decoded = new byte[decLen];

                Decompress(codedData, 4, decoded);
            }

            if (isSingleByte && check == 1607802)
            {
                var chars = new char[decLen];
                for (int i = 0; i < decLen; i++)
                    chars[i] = (char) decoded[i];

                res = new string(chars);
            }
            else
                res = System.Text.Encoding.Unicode.GetString(decoded, 0, decoded.Length);

            // Shift binds after addition: with state 1607814, check is 1607802, check & 3 is 2,
            // and 1607802 + (129 << 5) gives 1611930, so the decoded text stands; any other state
            // gives a hex string built from ofs and codedLen instead.
            check += 127 + (check & 3) << 5;
            if (check != 1611930)
                res = (((ofs + codedLen) ^ 936568) ^ (check & 1293)).ToString("X");
            res = string.Intern(res);

            cache.Add(ofs, res);

            // Once 147 strings are cached, the resource and keys are released; a later uncached id
            // reopens them through the setup branch.
            if (cache.Count == 147)
            {
                reader.Close();
                reader = null;
                tokenKey = null;
                sharedKey = null;
            }

            return res;
        }
    }

    /// <summary>
    /// Expands LZ-style data into target until target is full: a flag byte, read least significant
    /// bit first, governs the next eight items, where a set bit means a two-byte back-reference and
    /// a clear bit a literal byte. Returns -1 if a reference points before the start.
    /// </summary>
    private static int Decompress(byte[] source, int offset, byte[] target)
    {
        int outPos = 0;
        int flags = 0;
        int mask = 128;
        int outLen = target.Length;
        while (outPos < outLen)
        {
            mask <<= 1;
            if (mask == 256)
            {
                mask = 1;
                flags = source[offset++];
            }
            if ((flags & mask) != 0)
            {
                // Count is the top six bits plus 3 (3 to 66), and distance is the low ten bits of
                // both bytes; bytes 0x0C 0x05 copy 6 bytes from 5 back, so a copy may overlap what
                // it writes.
                int count = (source[offset] >> 2) + 3;
                int distance = ((int)source[offset] << 8 | (int)source[offset + 1]) & 1023;
                offset += 2;
                int from = outPos - distance;
                if (from < 0)
                {
                    return -1;
                }
                while ((count = count - 1) >= 0 && outPos < outLen)
                {
                    target[outPos++] = target[from++];
                }
            }
            else
            {
                target[outPos++] = source[offset++];
            }
        }
        return 0;
    }
}
