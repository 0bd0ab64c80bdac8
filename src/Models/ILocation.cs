/*
 * Properties shared by location records: name, district, region, IstatCode, LandRegistryCode and a
 * deleted flag.
 */
namespace valvivex.Addons.Location.Models
{
    public interface ILocation
    {
        bool Deleted { get; set; }

        string District { get; set; }

        string IstatCode { get; set; }

        string LandRegistryCode { get; set; }

        string Name { get; set; }

        string Region { get; set; }
    }
}
