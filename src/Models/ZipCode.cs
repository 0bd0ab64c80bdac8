namespace valvivex.Addons.Location.Models
{
    public class ZipCode
    {
        /// <summary>
        /// Meant to be a five-digit code, padded on the left with 0-s
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Meant to be used to compare zip codes ranges together
        /// </summary>
        internal int RefValue { get; set; }

        public static ZipCode Create(int value)
        {
            // Pads on the left to five digits, e.g. 123 gives "00123" with RefValue 123.
            return new ZipCode()
            {
                Number = value.ToString().PadLeft(5, '0'),
                RefValue = value
            };
        }

        public static ZipCode Create(string value)
        {
            // The string is padded as given while RefValue is parsed, so int.Parse throws on
            // non-digits.
            return new ZipCode()
            {
                Number = value.PadLeft(5, '0'),
                RefValue = int.Parse(value)
            };
        }
    }
}
