/*
 * Answers postal code questions from two embedded CSVs: suppressed codes with their zone ranges,
 * and province ranges tied to region codes. FindRegionByZipCode combines them. It maps a zone code
 * to its suppressed code, searches the province ranges, and resolves the region through Regions.
 */
using System.Linq;

using valvivex.Addons.Location.Models;

namespace valvivex.Addons.Location
{
    public class ZipCodes
    {
        private const string ResourceNameSuppress = "valvivex.Addons.Location.Resources.ZipCodeSuppress.csv";
        private const string ResourceNameProvince = "valvivex.Addons.Location.Resources.ZipCodeProvince.csv";

        protected ZipCodes()
        {
        }

        public static System.Collections.Generic.IEnumerable<ZipCodeSuppress> GetAllSuppress()
        {
            return CsvReader.ReadLines(() => System.Reflection.Assembly.GetExecutingAssembly()
                        .GetManifestResourceStream(ResourceNameSuppress), System.Text.Encoding.UTF8)
                    .ToList()
                    .Skip(1)
                    .Select(line => new {line, columns = line.Split(',')})
                    .Select(x => ZipCodeSuppress.CreateFromString(x.columns[0], x.columns[1]))
                ;
        }

        public static System.Collections.Generic.IEnumerable<ZipCodeProvince> GetAllProvince()
        {
            return CsvReader.ReadLines(() => System.Reflection.Assembly.GetExecutingAssembly()
                        .GetManifestResourceStream(ResourceNameProvince), System.Text.Encoding.UTF8)
                    .ToList()
                    .Skip(1)
                    .Select(line => new {line, columns = line.Split(',')})
                    .Select(x => ZipCodeProvince.CreateFromString(x.columns[0], x.columns[1], x.columns[2]))
                ;
        }

        public static bool IsSuppressZipCode(string value)
        {
            // The string is matched exactly, so "00100" and "100" count as different codes here.
            return GetAllSuppress().Any(x => x.SuppressValue.Number.Equals(value));
        }

        public static bool IsZoneZipCode(string value)
        {
            var values = GetAllSuppress();
            // int.Parse throws on non-numeric input. The ranges include both ends and are compared
            // as integers, so leading zeros do not matter here.
            var intValue = int.Parse(value);
            return values.Any(x => x.Start.RefValue <= intValue && x.End.RefValue >= intValue);
        }

        public static System.Collections.Generic.IList<ZipCode> ReturnValidRangeFromSuppressZipCode(string value)
        {
            // Meant only for codes where IsSuppressZipCode holds, because FirstOrDefault yields
            // null for any other value.
            return GetAllSuppress().FirstOrDefault(x => x.SuppressValue.Number.Equals(value)).ReturnValidZipCodes();
        }

        public static ZipCode ReturnSuppressZipCodeFromValidZipCode(string value)
        {
            // Entries are checked in file order, and the first whose valid codes include the exact
            // string wins. The result is null when none do.
            foreach (var zipCodeSuppress in GetAllSuppress())
                if (zipCodeSuppress.ReturnValidZipCodes().Any(x => x.Number.Equals(value)))
                    return zipCodeSuppress.SuppressValue;
            return null;
        }

        /// <summary>
        /// A zone code is first replaced by its suppressed code, if it has one, and that number is
        /// then looked up in the province ranges.
        /// </summary>
        public static Region FindRegionByZipCode(string value)
        {
            var intValue = int.Parse(value);

            if (IsZoneZipCode(value))
                intValue = int.Parse(ReturnSuppressZipCodeFromValidZipCode(value)?.Number ?? value);

            // The first province range that contains the number decides. Its region code goes to
            // Regions.FindRegionByCode, which may itself return null.
            foreach (var zipCodeProvince in GetAllProvince())
                if (zipCodeProvince.Start.RefValue <= intValue && zipCodeProvince.End.RefValue >= intValue)
                    return Regions.FindRegionByCode(zipCodeProvince.CodiceRegione);
            return null;
        }
    }
}
