// Stand-in for Google's Geocoding API (maps.googleapis.com/maps/api/geocode/json?address=…) as RENSANORGeocodeService
// calls it with a UK postcode: a postcode of its small table gives one result whose address components are, as
// Google orders them, the postcode, its post town, its county and the country; any other address gives ZERO_RESULTS.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SignInAndMaps
{
    static class Geocoding
    {
        // postcode (no spaces) -> post town, county
        static readonly Dictionary<string, (string Town, string County)> Postcodes = new Dictionary<string, (string, string)>(StringComparer.OrdinalIgnoreCase)
        {
            ["W1D4AB"] = ("London", "Greater London"),
            ["TW106UA"] = ("Richmond", "Greater London"),
            ["M11AE"] = ("Manchester", "Greater Manchester"),
        };

        static object Component(string name, params string[] types) => new { long_name = name, short_name = name, types };

        internal static void Map(WebApplication app)
        {
            app.MapGet("/maps/api/geocode/json", (HttpRequest request) =>
            {
                string address = request.Query["address"].ToString().Trim().ToUpperInvariant();
                if (!Postcodes.TryGetValue(address.Replace(" ", ""), out var place))
                    return Results.Json(new { results = new object[0], status = "ZERO_RESULTS" });
                return Results.Json(new
                {
                    results = new[]
                    {
                        new
                        {
                            address_components = new[]
                            {
                                Component(address, "postal_code"), Component(place.Town, "postal_town"),
                                Component(place.County, "administrative_area_level_2", "political"), Component("United Kingdom", "country", "political")
                            },
                            formatted_address = place.Town + " " + address + ", UK",
                            types = new[] { "postal_code" }
                        }
                    },
                    status = "OK"
                });
            });
        }
    }
}
