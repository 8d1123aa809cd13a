/*
 * Converts between char and byte arrays one element at a time by numeric cast, with no text
 * encoding, so output length always equals input length.
 */
using System.Collections.Generic;

namespace Aldario.Common.CollectionExtensions
{
    public static class ArrayConverter
    {
        public static byte[] CharToByteArray(char[] input)
        {
            byte[] output = new byte[input.Length];
            for (int i = 0; i < input.Length; i++)
            {
                // In an unchecked context only the low 8 bits survive, so 'Ā' (256) becomes 0.
                output[i] = (byte)(input[i]);
            }

            return output;
        }

        public static char[] ByteToCharArray(byte[] input)
        {
            char[] output = new char[input.Length];
            for (int i = 0; i < input.Length; i++)
            {
                output[i] = (char)(input[i]);
            }

            return output;
        }
    }
}
