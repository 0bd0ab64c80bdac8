/*
 * Exposes the city and country lookups under Italian-named static methods, and each one forwards
 * to Cities, Countries or Locations. Only GetComuneDaCodiceFiscale adds logic of its own.
 */
using System.Collections.Generic;

using valvivex.Addons.Location.Models;

namespace valvivex.Addons.Location
{
    public class IntegraWrapper
    {
        protected IntegraWrapper()
        {
        }

        public static ILocation GetComuneDaCodiceCatasto(string code)
        {
            return Cities.GetFromLandRegistryCode(code);
        }

        public static ILocation GetComuneDaCodiceISTAT(string istatCode)
        {
            return Cities.GetFromIstatCode(istatCode);
        }

        public static string FindRegionalCode(string istatCode)
        {
            return Cities.GetRegionFromCityIstatCode(istatCode);
        }

        public static string GetIso3166NazioneDaCodiceISTAT(string istatCode)
        {
            return Countries.GetStateIso3166FromIstatCode(istatCode);
        }

        public static ILocation GetComuneDiNascita(string istatCode, string fiscalCode)
        {
            return Cities.GetBornCity(istatCode, fiscalCode);
        }

        public static ILocation GetComuneDaCodiceFiscale(string codiceFiscale)
        {
            codiceFiscale = Utils.GetFormalFiscalCode(codiceFiscale);
            // After normalization, a code that is null, empty or not exactly 16 characters long
            // yields null instead of failing in Substring.
            if (string.IsNullOrEmpty(codiceFiscale) || codiceFiscale.Length != 16) return null;

            // Only the land registry code at characters 11 to 14 is used. GetComuneDiNascita, by
            // contrast, also requires the ISTAT code to match.
            return GetComuneDaCodiceCatasto(codiceFiscale.Substring(11, 4));
        }

        public static string GetCittadinanzaDaCodiceISTAT(string istatCode)
        {
            return Countries.GetNameStateFromIstatCode(istatCode);
        }

        public static string GetCodiceCatastoDaNomeComune(string nomeComune)
        {
            return Cities.GetLandRegistryCodeFromName(nomeComune);
        }

        public static string GetCodiceISTATDaNomeComune(string nomeComune)
        {
            return Cities.GetIstatCodeFromName(nomeComune);
        }

        public static IEnumerable<ILocation> GetComuni()
        {
            // Returns only records not flagged Deleted, read afresh from the embedded resource.
            return Locations.GetAllCurrent();
        }

        /// <summary>
        /// The name defaults to empty, which leaves the result to the ISTAT code and the region.
        /// </summary>
        public static bool CheckComuneInRegione(string codiceRegione, string codIstat, string nomeComune = "")
        {
            return Cities.IsCityInRegion(codiceRegione, codIstat, nomeComune);
        }
    }
}
