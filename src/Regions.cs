/*
 * Reads the embedded region CSV afresh on every call and finds a region by its code.
 */
using System.Linq;

using valvivex.Addons.Location.Models;

namespace valvivex.Addons.Location
{
    public class Regions
    {
        private const string ResourceName = "valvivex.Addons.Location.Resources.Regions.csv";

        protected Regions()
        {
        }

        public static System.Collections.Generic.IEnumerable<Region> GetAll()
        {
            // The header row is skipped, and only the first two comma-separated columns of each
            // row reach Region.Create.
            return CsvReader.ReadLines(() => System.Reflection.Assembly.GetExecutingAssembly()
                        .GetManifestResourceStream(ResourceName), System.Text.Encoding.UTF8)
                    .ToList()
                    .Skip(1)
                    .Select(line => new {line, columns = line.Split(',')})
                    .Select(x => Region.Create(x.columns[0], x.columns[1]))
                ;
        }

        public static Region FindRegionByCode(string code)
        {
            // Code is compared exactly and case-sensitively, and null is returned when no row
            // matches.
            return GetAll().FirstOrDefault(x => x.Code.Equals(code));
        }
    }
}
