/*
 * A mutable location record. Lookups match on its codes and names and prefer entries whose Deleted
 * is false.
 */
namespace valvivex.Addons.Location.Models
{
    public class City : ILocation
    {
        public string Name { get; set; }
        public string District { get; set; }
        public string Region { get; set; }
        public string IstatCode { get; set; }
        public string LandRegistryCode { get; set; }
        public bool Deleted { get; set; }
    }
}
