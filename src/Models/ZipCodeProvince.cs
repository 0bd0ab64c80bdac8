/*
 * Holds an inclusive zip-code range for a region and province, parsed from text such as
 * "00118-00199". CreateFromString reads the two five-digit parts, Create wraps them as ZipCode
 * values, and ReturnValidZipCodes expands Start through End into individual codes.
 */
using System;
using System.Collections.Generic;

namespace valvivex.Addons.Location.Models
{
    public class ZipCodeProvince
    {
        public string CodiceRegione { get; set; }

        public string Provincia { get; set; }

        /// <summary>
        /// First five digit
        /// </summary>
        public ZipCode Start { get; set; }

        /// <summary>
        /// Second five digit
        /// </summary>
        public ZipCode End { get; set; }

        public IList<ZipCode> ReturnValidZipCodes()
        {
            var result = new List<ZipCode>();
            // Both ends are inclusive; if Start exceeds End the loop never runs and the list is
            // empty.
            for (int i = Start.RefValue; i <= End.RefValue; i++)
            {
                var zipCode = ZipCode.Create(i);
                // Codes whose padded number ends in 0 are dropped, so 00119..00121 yields 00119
                // and 00121.
                if (!zipCode.Number.EndsWith("0"))
                {
                    result.Add(zipCode);
                }
            }
            return result;
        }

        public static ZipCodeProvince CreateFromString(string codiceRegione, string provincia, string rangeZipCodes)
        {
            var result = CreateFromString(rangeZipCodes);
            result.CodiceRegione = codiceRegione;
            result.Provincia = provincia;
            return result;
        }

        public static ZipCodeProvince CreateFromString(string rangeZipCodes)
        {
            // Index 5 is skipped as the separator; input shorter than eleven characters makes
            // Substring throw, and non-digits make int.Parse throw.
            int start = int.Parse(rangeZipCodes.Substring(0, 5));
            int end = int.Parse(rangeZipCodes.Substring(6, 5));
            return Create(start, end);
        }

        public static ZipCodeProvince Create(int start, int end)
        {
            return new ZipCodeProvince()
            {
                Start = ZipCode.Create(start),
                End = ZipCode.Create(end)
            };
        }
    }
}
