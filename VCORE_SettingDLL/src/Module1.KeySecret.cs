internal partial class Module1
{
    /// <summary>
    /// Every buffer and loop here works on exactly this many bytes; jw's str argument must point to
    /// at least this many writable bytes.
    /// </summary>
    private const int SecretLength = 64;

    /// <summary>
    /// Number of bit positions in a buffer; LoadBitOrder, ScatterBits and GatherBits all run over
    /// this range, and it must equal the length of BitOrder.
    /// </summary>
    private const int BitCount = SecretLength * 8;

    /// <summary>
    /// Bytes copied into the output before any transform; jw reads every element.
    /// </summary>
    private static readonly byte[] SecretSeed = new byte[SecretLength];

    /// <summary>
    /// Table of bit positions in the range 0 to BitCount minus one; a position v means bit v &amp;
    /// 7 of byte v &gt;&gt; 3, so 342 is bit 6 of byte 42.
    /// </summary>
    private static readonly ushort[] BitOrder =
    {
        342, 471, 196, 429, 226, 115, 304, 425, 302, 207, 92, 357, 58, 235, 72, 225,
        6, 199, 244, 29, 146, 99, 96, 281, 478, 447, 140, 469, 490, 219, 376, 81,
        182, 439, 292, 141, 66, 83, 400, 137, 142, 175, 188, 69, 410, 203, 168, 449,
        358, 167, 340, 253, 498, 67, 192, 505, 318, 415, 236, 181, 330, 187, 472, 305,
        22, 407, 388, 365, 418, 51, 496, 361, 494, 143, 284, 293, 250, 171, 264, 161,
        198, 135, 436, 477, 338, 35, 288, 217, 158, 383, 332, 405, 170, 155, 56, 17,
        374, 375, 484, 77, 258, 19, 80, 73, 334, 111, 380, 5, 90, 139, 360, 385,
        38, 103, 20, 189, 178, 3, 384, 441, 510, 351, 428, 117, 10, 123, 152, 241,
        214, 343, 68, 301, 98, 499, 176, 297, 174, 79, 476, 229, 442, 107, 456, 97,
        390, 71, 116, 413, 18, 483, 480, 153, 350, 319, 12, 341, 362, 91, 248, 465,
        54, 311, 164, 13, 450, 467, 272, 9, 14, 47, 60, 453, 282, 75, 40, 321,
        230, 39, 212, 125, 370, 451, 64, 377, 190, 287, 108, 53, 202, 59, 344, 177,
        406, 279, 260, 237, 290, 435, 368, 233, 366, 15, 156, 165, 122, 43, 136, 33,
        70, 7, 308, 349, 210, 419, 160, 89, 30, 255, 204, 277, 42, 27, 440, 401,
        246, 247, 356, 461, 130, 403, 464, 457, 206, 495, 252, 389, 474, 11, 232, 257,
        422, 487, 404, 61, 50, 387, 256, 313, 382, 223, 300, 501, 394, 507, 24, 113,
        86, 215, 452, 173, 482, 371, 48, 169, 46, 463, 348, 101, 314, 491, 328, 481,
        262, 455, 500, 285, 402, 355, 352, 25, 222, 191, 396, 213, 234, 475, 120, 337,
        438, 183, 36, 397, 322, 339, 144, 393, 398, 431, 444, 325, 154, 459, 424, 193,
        102, 423, 84, 509, 242, 323, 448, 249, 62, 159, 492, 437, 74, 443, 216, 49,
        278, 151, 132, 109, 162, 307, 240, 105, 238, 399, 28, 37, 506, 427, 8, 417,
        454, 391, 180, 221, 82, 291, 32, 473, 414, 127, 76, 149, 426, 411, 312, 273,
        118, 119, 228, 333, 2, 275, 336, 329, 78, 367, 124, 261, 346, 395, 104, 129,
        294, 359, 276, 445, 434, 259, 128, 185, 254, 95, 172, 373, 266, 379, 408, 497,
        470, 87, 324, 45, 354, 243, 432, 41, 430, 335, 220, 485, 186, 363, 200, 353,
        134, 327, 372, 157, 274, 227, 224, 409, 94, 63, 268, 85, 106, 347, 504, 209,
        310, 55, 420, 269, 194, 211, 16, 265, 270, 303, 316, 197, 26, 331, 296, 65,
        486, 295, 468, 381, 114, 195, 320, 121, 446, 31, 364, 309, 458, 315, 88, 433,
        150, 23, 4, 493, 34, 179, 112, 489, 110, 271, 412, 421, 378, 299, 392, 289,
        326, 263, 52, 93, 466, 163, 416, 345, 286, 511, 460, 21, 298, 283, 184, 145,
        502, 503, 100, 205, 386, 147, 208, 201, 462, 239, 508, 133, 218, 267, 488, 1,
        166, 231, 148, 317, 306, 131, 0, 57, 126, 479, 44, 245, 138, 251, 280, 369
    };

    /// <summary>
    /// Fills str with a SecretLength-byte result, sets *seclen to that length and returns 0; on a
    /// null argument or a null allocation it returns -1 and sets *seclen to 0 when seclen is not
    /// null.
    /// </summary>
    internal static unsafe int jw(byte* str, uint* seclen)
    {
        int result = 0;
        uint* s = null;
        byte* q = null;
        if (str != null && seclen != null)
        {
            // 2048 bytes hold the BitCount uint entries of the rotated bit table; the 64-byte
            // block is the scratch copy used by each permutation step.
            s = (uint*)malloc(2048u);
            q = (byte*)malloc(64u);
            if (s != null && q != null)
            {
                *seclen = SecretLength;
                for (int i = 0; i < SecretLength; i++)
                {
                    str[i] = SecretSeed[i];
                }

                // The steps below run in a fixed order, each feeding the next, so reordering them,
                // or changing a count or an offset, changes the bytes produced.
                for (int i = 0; i < 25; i++)
                {
                    ShiftTowardsEnd(str, 1);
                }
                ShiftTowardsEnd(str, 2);

                // Rotation offset 0 maps bit 0 of the scratch copy to BitOrder[0], which is 342,
                // so it lands in bit 6 of str[42].
                LoadBitOrder(s, 0);
                MoveToScratch(str, q);
                ScatterBits(str, q, s);

                for (int i = 0; i < 24; i++)
                {
                    ShiftTowardsEnd(str, 1);
                }
                // Inverts every bit of the whole buffer.
                for (int i = 0; i < SecretLength; i++)
                {
                    str[i] = (byte)~str[i];
                }
                for (int i = 0; i < 19; i++)
                {
                    ShiftTowardsEnd(str, 1);
                }
                ShiftTowardsEnd(str, 3);

                LoadBitOrder(s, 4);
                MoveToScratch(str, q);
                GatherBits(str, q, s);

                for (int i = 0; i < 6; i++)
                {
                    ShiftTowardsStart(str, 7);
                }
                ShiftTowardsStart(str, 2);
                for (int i = 0; i < 20; i++)
                {
                    ShiftTowardsStart(str, 7);
                }
                ShiftTowardsStart(str, 3);

                LoadBitOrder(s, 7);
                MoveToScratch(str, q);
                GatherBits(str, q, s);

                LoadBitOrder(s, 8);
                MoveToScratch(str, q);
                ScatterBits(str, q, s);
            }
            else
            {
                result = -1;
            }

            // Each block is released on its own, so one that was allocated is still released when
            // the other allocation returned null.
            if (s != null)
            {
                free(s);
            }
            if (q != null)
            {
                free(q);
            }
        }
        else
        {
            result = -1;
        }

        if (result < 0 && seclen != null)
        {
            *seclen = 0;
        }
        return result;
    }

    /// <summary>
    /// Moves bits toward higher indexes with wraparound: the low part of byte i, shifted left, is
    /// ORed into byte i+1, while the bits pushed past bit 7 stay in byte i as its new low bits.
    /// </summary>
    private static unsafe void ShiftTowardsEnd(byte* str, int shift)
    {
        byte carry = 0;
        // Walking from the last byte down means byte i+1 has already been reduced to its own
        // overflow bits before byte i's bits are ORed into it.
        for (int i = SecretLength - 1; i >= 0; i--)
        {
            uint v = (uint)str[i] << shift;
            if (i == SecretLength - 1)
            {
                // With shift 1 and str[63] = 0x81, v is 0x102, so carry is 0x02 and str[63]
                // becomes 0x01.
                carry = (byte)v;
                str[i] = (byte)(v >> 8);
            }
            else
            {
                str[i + 1] = (byte)(str[i + 1] | (byte)v);
                str[i] = (byte)(v >> 8);
            }
        }
        // The carry is applied only after the loop because the loop overwrites str[0] at i = 0.
        str[0] = (byte)(str[0] | carry);
    }

    /// <summary>
    /// Left-shifts the buffer as one number with index 0 as its most significant byte; bits shifted
    /// out of byte 0 wrap into the low bits of the last byte.
    /// </summary>
    private static unsafe void ShiftTowardsStart(byte* str, int shift)
    {
        byte carry = 0;
        for (int i = 0; i < SecretLength; i++)
        {
            uint v = (uint)str[i] << shift;
            if (i == 0)
            {
                // With shift 7 and str[0] = 0x03, v is 0x180, so carry is 0x01 and str[0] becomes
                // 0x80.
                carry = (byte)(v >> 8);
                str[0] = (byte)v;
            }
            else
            {
                str[i - 1] = (byte)((v >> 8) | str[i - 1]);
                str[i] = (byte)v;
            }
        }
        str[SecretLength - 1] = (byte)(str[SecretLength - 1] | carry);
    }

    /// <summary>
    /// Copies BitOrder rotated right by offset, so s[offset] is BitOrder[0]; with offset 4, s[0] is
    /// BitOrder[508]. Adding BitCount keeps the index non-negative for offsets up to BitCount.
    /// </summary>
    private static unsafe void LoadBitOrder(uint* s, int offset)
    {
        for (int i = 0; i < BitCount; i++)
        {
            s[i] = BitOrder[(i - offset + BitCount) % BitCount];
        }
    }

    /// <summary>
    /// str must be cleared because ScatterBits and GatherBits only OR bits into it.
    /// </summary>
    private static unsafe void MoveToScratch(byte* str, byte* q)
    {
        for (int i = 0; i < SecretLength; i++)
        {
            q[i] = str[i];
            str[i] = 0;
        }
    }

    /// <summary>
    /// Sends bit k of the scratch copy, numbered from the least significant bit of each byte, to
    /// the position s[k] in str.
    /// </summary>
    private static unsafe void ScatterBits(byte* str, byte* q, uint* s)
    {
        for (int k = 0; k < BitCount; k++)
        {
            uint v = s[k];
            int bit = (q[k >> 3] >> (k & 7)) & 1;
            int target = (int)(v >> 3);
            str[target] = (byte)((bit << (int)(v & 7)) | str[target]);
        }
    }

    /// <summary>
    /// The reverse mapping: bit k of str takes the bit at position s[k] of the scratch copy.
    /// </summary>
    private static unsafe void GatherBits(byte* str, byte* q, uint* s)
    {
        for (int k = 0; k < BitCount; k++)
        {
            uint v = s[k];
            int bit = (q[v >> 3] >> (int)(v & 7)) & 1;
            int target = k >> 3;
            str[target] = (byte)((bit << (k & 7)) | str[target]);
        }
    }
}
