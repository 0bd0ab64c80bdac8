/*
 * Resolves country names and District values from ISTAT codes in the shared location list. It
 * prefers records not flagged Deleted and falls back to deleted ones.
 */
using System.Linq;

using valvivex.Addons.Location.Models;

namespace valvivex.Addons.Location
{
    public class Countries
    {
        protected Countries()
        {
        }

        public static string GetNameStateFromIstatCode(string istatCode)
        {
            // The null-conditional keeps a null code as null instead of throwing. Three-character
            // codes get the "999" prefix.
            istatCode = istatCode?.Length == 3 ? "999" + istatCode : istatCode;

            // This one padded code is answered with a fixed name and never reaches the list.
            if (istatCode == "999100") return "ITALIA";

            var countries = Locations.GetAll().Where(x => x.IstatCode == istatCode);

            // Materializing the matches once means the Any and FirstOrDefault calls below scan the
            // same objects instead of rebuilding them.
            var enumerable = countries as ILocation[] ?? countries.ToArray();

            if (enumerable.Any(x => x.Deleted == false)) return enumerable.FirstOrDefault(x => x.Deleted == false)?.Name;

            return enumerable.Any(x => x.Deleted) ? enumerable.FirstOrDefault(x => x.Deleted).Name : null;
        }

        public static string GetStateIso3166FromIstatCode(string istatCode)
        {
            istatCode = istatCode?.Length == 3 ? "999" + istatCode : istatCode;
            var countries = Locations.GetAll().Where(x => x.IstatCode == istatCode);

            var enumerable = countries as ILocation[] ?? countries.ToArray();

            if (enumerable.Any(x => x.Deleted == false))
                return enumerable.FirstOrDefault(x => x.Deleted == false)?.District;

            return enumerable.Any(x => x.Deleted) ? enumerable.FirstOrDefault(x => x.Deleted).District : null;
        }
    }
}
