// Part of the plain stand-in for Unity's engine API: Animator (for now only the name hash).
using System.Text;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        static readonly uint[] s_CrcTable = CreateCrcTable();

        static uint[] CreateCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }

        // CRC-32 (IEEE) of the UTF-8 bytes of the name.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            if (name != null)
            {
                foreach (byte b in Encoding.UTF8.GetBytes(name)) crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return unchecked((int)(crc ^ 0xFFFFFFFFu));
        }
    }
}
