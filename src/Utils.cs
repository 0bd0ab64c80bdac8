/*
 * Normalizes fiscal codes and place names so that they match the stored location data.
 */
namespace valvivex.Addons.Location
{
    internal class Utils
    {
        protected Utils()
        {
        }

        public static string GetFormalFiscalCode(string fiscalCode)
        {
            // Input that is null, empty or not 16 characters long comes back unchanged, apart from
            // uppercasing.
            if (string.IsNullOrEmpty(fiscalCode)) return fiscalCode;
            fiscalCode = fiscalCode.ToUpper();
            if (fiscalCode.Length != 16) return fiscalCode;
            var characters = fiscalCode.ToCharArray();

            // Positions 6, 7, 9, 10, 12, 13 and 14 may hold a letter standing for a digit. Its
            // index in "LMNPQRSTUV" is the digit, so "M" becomes "1". Positions 8 and 11 are left
            // as they are.
            for (var index = 6; index < 15; ++index)
            {
                if (index == 8 || index == 11) continue;
                var digit = "LMNPQRSTUV".IndexOf(characters[index]);
                if (digit != -1) characters[index] = digit.ToString()[0];
            }

            return new string(characters);
        }

        public static string NormalizedName(string name)
        {
            return name.ToLower()
                .Replace("à", "a'")
                .Replace("è", "e'")
                .Replace("é", "e'")
                .Replace("ì", "i'")
                .Replace("ò", "o'")
                .Replace("ù", "u'")
                .ToUpper()
                .Trim();
        }
    }
}
