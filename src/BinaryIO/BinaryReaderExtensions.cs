/*
 * Extension helpers on BinaryReader for reading text in a chosen encoding and for checking that
 * the next value in the stream matches an expected one. The string readers open a second reader on
 * the same base stream, so their reads move the shared stream position. Each Expect-style check
 * consumes the value it reads and throws InvalidDataException when it differs.
 */
using System.IO;
using System.Text;

namespace BinaryIO {
    internal static class BinaryReaderExtensions {

        public static string BEfU (this BinaryReader reader,
           Encoding encoding,
           int length)
        {
            // The true flag keeps the base stream open when this temporary reader is disposed, so
            // the caller's reader stays usable.
            using var textReader = new BinaryReader(reader.BaseStream, encoding, true);

            return new string(textReader.ReadChars(length));
        }

        public static string pEfS (this BinaryReader reader,
           Encoding encoding)
        {
            using var textReader = new BinaryReader(reader.BaseStream,
               encoding,
               true);

            var builder = new StringBuilder();

            while (true) {
                // Reading stops only at a zero char; if the stream ends first, ReadChar throws
                // EndOfStreamException.
                var character = textReader.ReadChar();

                if (character == 0) {
                    return builder.ToString();
                }

                builder.Append(character);
            }
        }

        public static void ExpectByte (this BinaryReader reader,
           byte expected)
        {
            if (reader.ReadByte() != expected) {
                throw new InvalidDataException("Ulp!");
            }
        }

        public static void QEfF (this BinaryReader reader,
           ushort expected)
        {
            if (reader.ReadUInt16() != expected) {
                throw new InvalidDataException("Ulp!");
            }
        }

        public static void AEfv (this BinaryReader reader,
           uint expected)
        {
            if (reader.ReadUInt32() != expected) {
                throw new InvalidDataException("Ulp!");
            }
        }

        public static void qEfr (this BinaryReader reader,
           string expected)
        {
            // Reads as many chars as the expected text has, decoded with the caller reader's own
            // encoding.
            if (new string(reader.ReadChars(expected.Length)) != expected) {
                throw new InvalidDataException("Ulp!");
            }
        }
    }

}
