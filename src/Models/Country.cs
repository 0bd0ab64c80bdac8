/*
 * Carries the same six properties as City and implements ILocation with no behavior of its own.
 */
namespace valvivex.Addons.Location.Models
{
    public class Country : ILocation
    {
        public string Name { get; set; }
        public string District { get; set; }
        public string Region { get; set; }
        public string IstatCode { get; set; }
        public string LandRegistryCode { get; set; }
        public bool Deleted { get; set; }
    }
}
