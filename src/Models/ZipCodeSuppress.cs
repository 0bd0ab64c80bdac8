/*
 * Pairs an obsolete zip code, kept in SuppressValue, with an inclusive range of codes parsed from
 * text like "00118-00199". ReturnValidZipCodes expands that range exactly as ZipCodeProvince does,
 * skipping numbers ending in 0.
 */
using System;
using System.Collections.Generic;

namespace valvivex.Addons.Location.Models
{
    public class ZipCodeSuppress
    {
        /// <summary>
        /// Five digit
        /// </summary>
        public ZipCode SuppressValue { get; set; }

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
            // Inclusive on both ends; an inverted range gives an empty list.
            for (int i = Start.RefValue; i <= End.RefValue; i++)
            {
                var zipCode = ZipCode.Create(i);
                if (!zipCode.Number.EndsWith("0"))
                {
                    result.Add(zipCode);
                }
            }
            return result;
        }

        /// <summary>
        /// obsoleteValue is left-padded to five characters and must parse as an int.
        /// </summary>
        public static ZipCodeSuppress CreateFromString(string obsoleteValue, string rangeZipCodes)
        {
            var result = CreateFromString(rangeZipCodes);
            result.SuppressValue = ZipCode.Create(obsoleteValue);
            return result;
        }

        /// <summary>
        /// Leaves SuppressValue null; characters 0–4 give the start and 6–10 the end.
        /// </summary>
        public static ZipCodeSuppress CreateFromString(string rangeZipCodes)
        {
            int start = int.Parse(rangeZipCodes.Substring(0, 5));
            int end = int.Parse(rangeZipCodes.Substring(6, 5));
            return Create(start, end);
        }

        public static ZipCodeSuppress Create(int start, int end)
        {
            return new ZipCodeSuppress()
            {
                Start = ZipCode.Create(start),
                End = ZipCode.Create(end)
            };
        }
    }
}
