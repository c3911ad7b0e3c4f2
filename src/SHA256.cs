/*
 * Computes a SHA-256 digest of a byte array as eight 32-bit words. zsha256 seeds the state, passes
 * each whole 64-byte block of the input to ztransform, then builds one or two padding blocks
 * holding the leftover bytes, a 0x80 marker and the message bit length, and passes those too.
 * ztransform updates the state array in place, so blocks must be processed in order. The result is
 * returned as words, not bytes, and the standard digest byte order is each word written high byte
 * first.
 */
using System;

namespace IPToUSB
{
    public class SHA256
    {
        /// <summary>
        /// One compression block is 64 bytes. SHA256_COVER_SIZE is two blocks, enough for the
        /// largest padded tail.
        /// </summary>
        public static uint SHA256_BLOCK_SIZE = 64;
        public static uint SHA256_COVER_SIZE = SHA256_BLOCK_SIZE * 2;
        static uint SHFR(uint x, int n) { return x >> n; }
        static uint ROTR(uint x, int n) { return (x >> n) | (x << (32 - n)); }
        static uint ROTL(uint x, int n) { return (x << n) | (x >> (32 - n)); }
        static uint CHX(uint x, uint y, uint z) { return (x & y) ^ (~x & z); }
        static uint MAJ(uint x, uint y, uint z) { return (x & y) ^ (x & z) ^ (y & z); }
        static uint BSIG0(uint x) { return ROTR(x, 2) ^ ROTR(x, 13) ^ ROTR(x, 22); }
        static uint BSIG1(uint x) { return ROTR(x, 6) ^ ROTR(x, 11) ^ ROTR(x, 25); }
        /// <summary>
        /// The message-schedule mixes combine two rotations with a plain right shift, so the high
        /// bits of their results fill with zeros.
        /// </summary>
        static uint SSIG0(uint x) { return ROTR(x, 7) ^ ROTR(x, 18) ^ (SHFR(x, 3)); }
        static uint SSIG1(uint x) { return ROTR(x, 17) ^ ROTR(x, 19) ^ (SHFR(x, 10)); }
        /// <summary>
        /// One constant is added in each of the 64 rounds of ztransform, selected by the round
        /// number.
        /// </summary>
        private static uint[] k = new uint[64]
        {
            0x428a2f98, 0x71374491, 0xb5c0fbcf, 0xe9b5dba5, 0x3956c25b,
            0x59f111f1, 0x923f82a4, 0xab1c5ed5, 0xd807aa98, 0x12835b01,
            0x243185be, 0x550c7dc3, 0x72be5d74, 0x80deb1fe, 0x9bdc06a7,
            0xc19bf174, 0xe49b69c1, 0xefbe4786, 0x0fc19dc6, 0x240ca1cc,
            0x2de92c6f, 0x4a7484aa, 0x5cb0a9dc, 0x76f988da, 0x983e5152,
            0xa831c66d, 0xb00327c8, 0xbf597fc7, 0xc6e00bf3, 0xd5a79147,
            0x06ca6351, 0x14292967, 0x27b70a85, 0x2e1b2138, 0x4d2c6dfc,
            0x53380d13, 0x650a7354, 0x766a0abb, 0x81c2c92e, 0x92722c85,
            0xa2bfe8a1, 0xa81a664b, 0xc24b8b70, 0xc76c51a3, 0xd192e819,
            0xd6990624, 0xf40e3585, 0x106aa070, 0x19a4c116, 0x1e376c08,
            0x2748774c, 0x34b0bcb5, 0x391c0cb3, 0x4ed8aa4a, 0x5b9cca4f,
            0x682e6ff3, 0x748f82ee, 0x78a5636f, 0x84c87814, 0x8cc70208,
            0x90befffa, 0xa4506ceb, 0xbef9a3f7, 0xc67178f2
        };
        /// <summary>
        /// Compresses the first 64 bytes of msg into the eight-word state h in place and always
        /// returns 0. msg needs at least 64 bytes and h at least 8 entries.
        /// </summary>
        public static int ztransform(byte[] msg, uint[] h)
        {
            uint[] w = new uint[64];
            UInt32 a, b, c, d, e, f, g, h0, t1, t2;
            int j = 0;
            int i = 0;
            // Loads the block big-endian: the bytes 01 02 03 04 become the word 0x01020304.
            for (i = 0; i < 16; i++)
            {
                w[i] = (uint)((msg[j] << 24) | (msg[j + 1] << 16) | (msg[j + 2] << 8) |
               msg[j + 3]);
                j += 4;
            }
            // Expands the 16 loaded words to 64, each built from four earlier words. All additions
            // wrap modulo 2^32 in uint arithmetic.
            for (i = 16; i < 64; i++)
            {
                w[i] = SSIG1(w[i - 2]) + w[i - 7] +
               SSIG0(w[i - 15]) + w[i - 16];
            }
            a = h[0];
            b = h[1];
            c = h[2];
            d = h[3];
            e = h[4];
            f = h[5];
            g = h[6];
            h0 = h[7];
            // Runs 64 rounds on working copies of the state. Each round computes two temporaries
            // and shifts the eight variables down by one position.
            for (i = 0; i < 64; ++i)
            {
                t1 = h0 + BSIG1(e) + CHX(e, f, g) + k[i] + w[i];
                t2 = BSIG0(a) + MAJ(a, b, c);
                h0 = g;
                g = f;
                f = e;
                e = d + t1;
                d = c;
                c = b;
                b = a;
                a = t1 + t2;
            }
            // Adds the round results back into the incoming state, which carries the chain from
            // one block to the next.
            h[0] += a;
            h[1] += b;
            h[2] += c;
            h[3] += d;
            h[4] += e;
            h[5] += f;
            h[6] += g;
            h[7] += h0;
            return 0;
        }
        /// <summary>
        /// Hashes len bytes of src, which must hold at least that many bytes. Copies the eight
        /// state words into hash when it is non-null, and always returns 0.
        /// </summary>
        public static int zsha256(byte[] src, uint len, uint[] hash)
        {
            byte[] buf = new byte[SHA256_BLOCK_SIZE];
            byte[] mem = new byte[SHA256_COVER_SIZE];
            uint index = 0;
            uint i = 0;
            uint j = 0;
            uint k = 0;
            uint b = 0;
            uint a = 0;
            uint[] h = new uint[8]{
            0x6a09e667,
            0xbb67ae85,
            0x3c6ef372,
            0xa54ff53a,
            0x510e527f,
            0x9b05688c,
            0x1f83d9ab,
            0x5be0cd19
            };
            for (i = 0; i < SHA256_COVER_SIZE; i++)
            {
                mem[i] = 0;
            }
            b = len / SHA256_BLOCK_SIZE;
            a = len % SHA256_BLOCK_SIZE;
            // Eight bytes are needed for the length at the end of a block, so a tail of up to 55
            // bytes fits with the marker in one block. For example, len 3 gives index 64 (one
            // block), while len 60 gives index 128 (two blocks).
            if (a < 56)
            {
                index = SHA256_BLOCK_SIZE;
            }
            else
            {
                index = SHA256_BLOCK_SIZE * 2;
            }
            if (a != 0)
            {
                for (i = 0; i < a; i++)
                {
                    mem[i] = src[b * SHA256_BLOCK_SIZE + i];
                }
            }
            // The marker follows the tail directly. For len 3, mem[0..2] hold the data and mem[3]
            // holds 0x80.
            mem[a] = 0x80;
            // Writes the bit count big-endian into the last four bytes of the padding. For len 60,
            // 480 bits is 0x000001E0, stored in mem[124..127]. The four higher length bytes stay
            // zero from the clearing loop.
            mem[index - 4] = (byte)((len * 8 & 0xFF000000) >> 24);
            mem[index - 3] = (byte)((len * 8 & 0x00FF0000) >> 16);
            mem[index - 2] = (byte)((len * 8 & 0x0000FF00) >> 8);
            mem[index - 1] = (byte)((len * 8 & 0x000000FF));
            i = 0;
            k = 0;
            // Whole blocks are read straight from src. When len is an exact multiple of 64, the
            // padding block that follows holds only the marker and the length.
            for (; i < b; i++)
            {
                for (j = 0; j < SHA256_BLOCK_SIZE; j++)
                {
                    buf[j] = src[k];
                    k++;
                }
                ztransform(buf, h);
            }
            // Turns the padded size back into a block count of 1 or 2 and compresses those blocks
            // after the data blocks.
            b = index / SHA256_BLOCK_SIZE;
            i = 0;
            k = 0;
            for (; i < b; i++)
            {
                for (j = 0; j < SHA256_BLOCK_SIZE; j++)
                {
                    buf[j] = mem[k];
                    k++;
                }
                ztransform(buf, h);
            }
            // When hash is null the digest is computed and then discarded.
            if (hash != null)
            {
                for (i = 0; i < 8; i++)
                {
                    hash[i] = h[i];
                }
            }
            return 0;
        }
    }
}
