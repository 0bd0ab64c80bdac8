/*
 * Looks up city records in the embedded location list by ISTAT code, land registry code, name, or
 * name and district. Most lookups take the first match not flagged Deleted, fall back to the first
 * deleted match, and return null when none exists.
 */
using System.Linq;

namespace valvivex.Addons.Location
{
    public class Cities
    {
        protected Cities()
        {
        }

        public static Models.ILocation GetFromIstatCode(string istatCode)
        {
            // Three-character codes get the "999" prefix, so "123" is searched as "999123". A null
            // code throws here because its Length is read directly.
            istatCode = istatCode.Length == 3 ? "999" + istatCode : istatCode;
            var cities = Locations.GetAll().Where(x => x.IstatCode == istatCode);

            // Each Any and FirstOrDefault call re-runs the filter and builds fresh objects from
            // the lines that GetAll has already loaded.
            if (cities.Any(x => x.Deleted == false)) return cities.FirstOrDefault(x => x.Deleted == false);

            return cities.Any(x => x.Deleted) ? cities.FirstOrDefault(x => x.Deleted) : null;
        }

        public static string GetIstatCodeFromName(string name)
        {
            // Accented vowels become the vowel plus an apostrophe before the name is uppercased
            // and trimmed, so "Città " is compared as "CITTA'". The comparison against Name is
            // then exact.
            name = Utils.NormalizedName(name);
            var cities = Locations.GetAll().Where(x => x.Name == name);

            if (cities.Any(x => x.Deleted == false)) return cities.FirstOrDefault(x => x.Deleted == false).IstatCode;

            return cities.Any(x => x.Deleted) ? cities.FirstOrDefault(x => x.Deleted).IstatCode : null;
        }

        public static Models.ILocation GetFromLandRegistryCode(string landRegistryCode)
        {
            var cities = Locations.GetAll().Where(x => x.LandRegistryCode == landRegistryCode);

            if (cities.Any(x => x.Deleted == false)) return cities.FirstOrDefault(x => x.Deleted == false);
            return cities.Any(x => x.Deleted) ? cities.FirstOrDefault(x => x.Deleted) : null;
        }

        public static string GetLandRegistryCodeFromName(string name)
        {
            name = Utils.NormalizedName(name);
            var cities = Locations.GetAll().Where(x => x.Name == name);

            if (cities.Any(x => x.Deleted == false)) return cities.FirstOrDefault(x => x.Deleted == false)
                .LandRegistryCode;

            return cities.Any(x => x.Deleted) ? cities.FirstOrDefault(x => x.Deleted).LandRegistryCode : null;
        }

        public static string GetRegionFromCityIstatCode(string istatCode)
        {
            istatCode = istatCode.Length == 3 ? "999" + istatCode : istatCode;
            var cities = Locations.GetAll().Where(x => x.IstatCode == istatCode);

            if (cities.Any(x => x.Deleted == false)) return cities.FirstOrDefault(x => x.Deleted == false)?.Region;

            return cities.Any(x => x.Deleted) ? cities.FirstOrDefault(x => x.Deleted).Region : null;
        }

        public static string GetRegionFromCity(string name, string district)
        {
            // Unlike the name lookups above, this one does not normalize the name. Both name and
            // district are compared ignoring case under the invariant culture.
            var cities = Locations.GetAll()
                .Where(x => x.Name.Equals(name, System.StringComparison.InvariantCultureIgnoreCase) &&
                            x.District.Equals(district, System.StringComparison.InvariantCultureIgnoreCase));

            if (cities.Any(x => x.Deleted == false)) return cities.FirstOrDefault(x => x.Deleted == false)?.Region;

            return cities.Any(x => x.Deleted) ? cities.FirstOrDefault(x => x.Deleted).Region : null;
        }

        public static Models.ILocation GetBornCity(string istatCode, string fiscalCode)
        {
            istatCode = istatCode.Length == 3 ? "999" + istatCode : istatCode;
            fiscalCode = Utils.GetFormalFiscalCode(fiscalCode);
            // A fiscal code that is null, empty or not 16 characters long after normalization
            // gives null.
            if (!string.IsNullOrEmpty(fiscalCode) && fiscalCode.Length == 16)
            {
                // Characters 11 to 14 hold the land registry code, and a record must match both it
                // and the padded ISTAT code.
                var landRegistryCode = fiscalCode.Substring(11, 4);
                var cities = Locations.GetAll().Where(x => x.IstatCode == istatCode &&
                                                           x.LandRegistryCode == landRegistryCode);

                if (cities.Any(x => x.Deleted == false)) return cities.FirstOrDefault(x => x.Deleted == false);

                return cities.Any(x => x.Deleted) ? cities.FirstOrDefault(x => x.Deleted) : null;
            }

            return null;
        }

        public static bool IsCityInRegion(string region, string istatCode, string cityName)
        {
            // A record that has both the given ISTAT code and the region returns true at once.
            var cities = Locations.GetAll()
                .Where(x => x.IstatCode == istatCode && x.Region == region);

            if (cities.Any()) return region == cities.FirstOrDefault()?.Region;

            // When no record matches the code, the answer comes from the name and region lookup
            // below, and is false otherwise.
            var citiesByName = Locations.GetAll()
                .Where(x => x.Name == cityName && x.Region == region);

            if (citiesByName.Any(x => x.Deleted) == true)
                return region == citiesByName.FirstOrDefault(x => x.Deleted == true).Region;

            return false;
        }
    }
}
