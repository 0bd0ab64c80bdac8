/*
 * Pins the behaviour of the location lookups with xUnit facts, calling Cities, Countries, Regions
 * and ZipCodes alongside the IntegraWrapper methods. Towns are found by ISTAT code, land registry
 * code, name or tax code, and a current row wins over a deleted one. Countries share the ISTAT
 * lookup once three-digit codes are widened. Zip codes split into suppress codes, each standing
 * for a range of zone codes.
 */
using System.Linq;

using valvivex.Addons.Location;
using valvivex.Addons.Location.Models;
using Xunit;

public class CityTests
{
    [Fact]
    public void FindsTownByIstatCode()
    {
        Assert.Equal("ROMA", Cities.GetFromIstatCode("058091").Name);
        Assert.Equal("F205", IntegraWrapper.GetComuneDaCodiceISTAT("015146").LandRegistryCode);
    }

    [Fact]
    public void FindsTownOrCountryByLandRegistryCode()
    {
        Assert.Equal("NAPOLI", Cities.GetFromLandRegistryCode("F839").Name);
        Assert.IsType<Country>(IntegraWrapper.GetComuneDaCodiceCatasto("Z110"));
    }

    [Fact]
    public void FindsCodesFromNormalizedName()
    {
        // Surrounding spaces and the accented ì still match, since the stored name is FORLI'; an
        // unknown name gives null.
        Assert.Equal("040012", Cities.GetIstatCodeFromName(" Forlì "));
        Assert.Equal("L219", Cities.GetLandRegistryCodeFromName("torino"));
        Assert.Equal("015146", IntegraWrapper.GetCodiceISTATDaNomeComune("Milano"));
        Assert.Equal("H501", IntegraWrapper.GetCodiceCatastoDaNomeComune("Roma"));
        Assert.Null(Cities.GetIstatCodeFromName("Atlantide"));
    }

    [Fact]
    public void FindsRegionOfTown()
    {
        Assert.Equal("15", Cities.GetRegionFromCityIstatCode("063049"));
        Assert.Equal("01", IntegraWrapper.FindRegionalCode("001272"));
        Assert.Equal("08", Cities.GetRegionFromCity("forli'", "fc"));
    }

    [Fact]
    public void FindsBirthTownFromTaxCode()
    {
        // Characters 12 to 15 of the tax code hold the land registry code H501, so Rome's ISTAT
        // code matches and Milan's 015146 gives null.
        Assert.Equal("ROMA", Cities.GetBornCity("058091", "RSRLWX43Y41X667P").Name);
        Assert.Equal("FORLI'", IntegraWrapper.GetComuneDiNascita("040012", "BNCHFN32O66A577K").Name);
        Assert.Null(Cities.GetBornCity("015146", "RSRLWX43Y41X667P"));
        Assert.Equal("ROMA", IntegraWrapper.GetComuneDaCodiceFiscale("rssmra80a01h501u").Name);
    }

    [Fact]
    public void MapsOmocodiaLettersBackToDigits()
    {
        // Under the omocodia letters M stands for the digit 1, so H50M reads as H501.
        Assert.Equal("ROMA", IntegraWrapper.GetComuneDaCodiceFiscale("RSWBES95Q49Q37QY").Name);
        Assert.Equal("ROMA", Cities.GetBornCity("058091", "RSWBES95Q49Q37QY").Name);
    }

    [Fact]
    public void TaxCodeOfAnotherLengthGivesNull()
    {
        // Codes of 15 or 17 characters, or null, give null.
        Assert.Null(IntegraWrapper.GetComuneDaCodiceFiscale("RSSMRA80A01H501"));
        Assert.Null(Cities.GetBornCity("058091", "RSJKYH03L15M954MJ"));
        Assert.Null(Cities.GetBornCity("058091", null));
    }

    [Fact]
    public void ChecksTownInRegion()
    {
        // Rome's 058091 lies in region 12 (Lazio), not in 03.
        Assert.True(Cities.IsCityInRegion("12", "058091", ""));
        Assert.False(IntegraWrapper.CheckComuneInRegione("03", "058091"));
    }

    [Fact]
    public void RegionCheckFallsBackOnDeletedRowsByExactName()
    {
        // Per the test name, region 11 matches through a deleted row found by the exact upper-case
        // name, so the mixed-case name fails, as does an unknown code with that name.
        Assert.True(IntegraWrapper.CheckComuneInRegione("11", "099021", "CASTELDELCI"));
        Assert.False(Cities.IsCityInRegion("11", "099021", "Casteldelci"));
        Assert.False(Cities.IsCityInRegion("08", "000000", "CASTELDELCI"));
    }

    [Fact]
    public void CurrentRowWinsOverDeletedOne()
    {
        // A land registry code or name with both a current and a deleted row returns the current
        // one; the deleted 041011 stays reachable by its ISTAT code.
        Assert.Equal("RN", Cities.GetFromLandRegistryCode("C080").District);
        Assert.Equal("099021", Cities.GetIstatCodeFromName("Casteldelci"));
        Assert.True(Cities.GetFromIstatCode("041011").Deleted);
    }

    [Fact]
    public void WidensThreeDigitCodeWith999()
    {
        // Three-digit codes get a 999 prefix, so 215 finds the row for 999215, and a foreign row's
        // region is 999.
        Assert.Equal("FRANCIA", Cities.GetFromIstatCode("215").Name);
        Assert.Equal("999", Cities.GetRegionFromCityIstatCode("216"));
        Assert.Equal("SPAGNA", Countries.GetNameStateFromIstatCode("239"));
    }

    [Fact]
    public void ListsCurrentTowns()
    {
        // Deleted towns are left out.
        var comuni = IntegraWrapper.GetComuni().ToList();
        Assert.Contains(comuni, x => x.Name == "MILANO");
        Assert.DoesNotContain(comuni, x => x.Deleted);
    }
}

public class CountryTests
{
    [Fact]
    public void FindsCountryName()
    {
        Assert.Equal("GERMANIA", Countries.GetNameStateFromIstatCode("999216"));
        Assert.Equal("ITALIA", IntegraWrapper.GetCittadinanzaDaCodiceISTAT("100"));
    }

    [Fact]
    public void FindsCountryIso3166Code()
    {
        Assert.Equal("FR", Countries.GetStateIso3166FromIstatCode("215"));
        Assert.Equal("DE", IntegraWrapper.GetIso3166NazioneDaCodiceISTAT("999216"));
    }
}

public class RegionAndZipCodeTests
{
    [Fact]
    public void ListsAndFindsRegions()
    {
        Assert.Equal(20, Regions.GetAll().Count());
        Assert.Equal("Lazio", Regions.FindRegionByCode("12").Name);
        Assert.Null(Regions.FindRegionByCode("21"));
    }

    [Fact]
    public void ReadsZipCodeTables()
    {
        // Suppress row 00100 covers zone codes 00118 to 00199; the MI province row holds region 03
        // and the range 20001 to 20100.
        var rome = ZipCodes.GetAllSuppress().Single(x => x.SuppressValue.Number == "00100");
        Assert.Equal(new[] { "00118", "00199" }, new[] { rome.Start.Number, rome.End.Number });
        var milan = ZipCodes.GetAllProvince().Single(x => x.Provincia == "MI");
        Assert.Equal(new[] { "03", "20001", "20100" }, new[] { milan.CodiceRegione, milan.Start.Number, milan.End.Number });
    }

    [Fact]
    public void TellsSuppressFromZoneZipCodes()
    {
        Assert.True(ZipCodes.IsSuppressZipCode("20100"));
        Assert.False(ZipCodes.IsSuppressZipCode("20121"));
        Assert.True(ZipCodes.IsZoneZipCode("80121"));
        Assert.False(ZipCodes.IsZoneZipCode("80100"));
    }

    [Fact]
    public void ValidRangeSkipsZoneCodesEndingInZero()
    {
        // 10121 to 10156 spans 36 codes; dropping 10130, 10140 and 10150 leaves 33.
        var range = ZipCodes.ReturnValidRangeFromSuppressZipCode("10100").Select(x => x.Number).ToList();
        Assert.Equal(new[] { "10121", "10156" }, new[] { range.First(), range.Last() });
        Assert.DoesNotContain("10130", range);
        Assert.Equal(33, range.Count);
    }

    [Fact]
    public void FindsSuppressZipCodeOfZoneCode()
    {
        // 00140 ends in zero, so it is no zone code and gives null.
        Assert.Equal("00100", ZipCodes.ReturnSuppressZipCodeFromValidZipCode("00144").Number);
        Assert.Null(ZipCodes.ReturnSuppressZipCodeFromValidZipCode("00140"));
    }

    [Fact]
    public void FindsRegionByZipCodeThroughRetiredCode()
    {
        // Zone code 00120 resolves through its retired suppress code, even the three-digit 144
        // resolves to Lazio, and 99999 gives null.
        Assert.Equal("Lazio", ZipCodes.FindRegionByZipCode("00010").Name);
        Assert.Equal("Lombardia", ZipCodes.FindRegionByZipCode("20121").Name);
        Assert.Equal("Lazio", ZipCodes.FindRegionByZipCode("00120").Name);
        Assert.Equal("Lazio", ZipCodes.FindRegionByZipCode("144").Name);
        Assert.Null(ZipCodes.FindRegionByZipCode("99999"));
    }
}
