/*
 * Yields the lines of a stream lazily. The provider is called and the stream opened only when
 * enumeration starts, and both are disposed when enumeration ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace valvivex.Addons.Location
{
    public class CsvReader
    {
        protected CsvReader()
        {
        }

        internal static IEnumerable<string> ReadLines(System.Func<Stream> streamProvider, Encoding encoding)
        {
            using (var stream = streamProvider())
            using (var reader = new StreamReader(stream, encoding))
            {
                string str;

                while ((str = reader.ReadLine()) != null)
                    yield return str;
            }
        }
    }
}
