/*
 * Loads every location row from the embedded CSV on each GetAll call, and GetAllCurrent filters
 * out the deleted rows.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using valvivex.Addons.Location.Models;

namespace valvivex.Addons.Location
{
    internal class Locations
    {
        private const string ResourceName = "valvivex.Addons.Location.Resources.Locations.csv";

        protected Locations()
        {
        }

        public static System.Collections.Generic.IEnumerable<ILocation> GetAll()
        {
            // ToList reads the whole resource as soon as GetAll is called, while Skip and Select
            // stay lazy and rebuild objects on every enumeration. The header line is skipped, and
            // each row is split on commas. A sixth column equal to "X" becomes the final flag.
            return
                CsvReader.ReadLines(() => Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName),
                        Encoding.UTF8)
                    .ToList()
                    .Skip(1)
                    .Select(line => new {line, columns = line.Split(',')})
                    .Select(x => Locator.Create(x.columns[0], x.columns[1], x.columns[2], x.columns[3], x.columns[4],
                        x.columns[5] == "X"));
        }

        public static System.Collections.Generic.IEnumerable<ILocation> GetAllCurrent()
        {
            return GetAll().Where(x => x.Deleted == false);
        }
    }
}
