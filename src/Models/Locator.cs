/*
 * Builds an ILocation from raw field values, returning a Country or a City depending on the region
 * code, and zero-pads IstatCode to six digits in both cases.
 */
using System;

namespace valvivex.Addons.Location.Models
{
    public class Locator
    {
        /// <summary>
        /// Protected, so outside code must go through Create while derived types can still
        /// construct it.
        /// </summary>
        protected Locator() { }

        /// <summary>
        /// istatCode must parse as an int or int.Parse throws; "1001" becomes "001001".
        /// </summary>
        public static ILocation Create(string name, string district, string region,
            string istatCode, string landRegistryCode, bool deleted)
        {
            // Region code "999" marks a foreign country; its District holds the ISO 3166 code.
            if (region == "999")
            {
                return new Country()
                {
                    Name = name,
                    District = district,
                    Region = region,
                    IstatCode = String.Format("{0:000000}", int.Parse(istatCode)),
                    LandRegistryCode = landRegistryCode,
                    Deleted = deleted
                };
            }
            return new City()
            {
                Name = name,
                District = district,
                Region = region,
                IstatCode = String.Format("{0:000000}", int.Parse(istatCode)),
                LandRegistryCode = landRegistryCode,
                Deleted = deleted
            };
        }
    }
}
