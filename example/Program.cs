/*
 * Prints the birth town, district and region for the tax code in args[0], then the region of the
 * zip code in args[1].
 */
using System;

using valvivex.Addons.Location;

// Usage: dotnet run --project example -- TAXCODE ZIPCODE
var town = IntegraWrapper.GetComuneDaCodiceFiscale(args[0]);
Console.WriteLine(town == null
    ? "Birth town: not found"
    : $"Birth town: {town.Name} ({town.District}), {Regions.FindRegionByCode(town.Region)?.Name ?? "abroad"}");
Console.WriteLine($"Region of {args[1]}: {ZipCodes.FindRegionByZipCode(args[1])?.Name ?? "not found"}");
