// Stand-in for Stripe's API (api.stripe.com) as the app's checkout and gift-card pages call it through Stripe.net:
// POST /v1/payment_methods with a card (type=card, card[number], card[exp_month], card[exp_year], card[cvc]) on a
// salon's connected account (the Stripe-Account header). From the card it works out the brand and last four digits
// and answers a new payment method as Stripe's JSON; a number that fails the Luhn check, an expiry in the past or a
// missing CVC gets Stripe's card_error. Nothing is charged here: charging is the salon backend's (its billing).
using System;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SignInAndPayments
{
    static class Stripe
    {
        static IResult CardError(string code, string param, string message) =>
            Results.Json(new { error = new { type = "card_error", code, param, message } }, statusCode: StatusCodes.Status402PaymentRequired);

        static bool Luhn(string number) => number.Length >= 12 && number.All(char.IsDigit)
            && number.Reverse().Select(c => c - '0').Select((d, i) => i % 2 == 0 ? d : d * 2 > 9 ? d * 2 - 9 : d * 2).Sum() % 10 == 0;

        static string Brand(string number) =>
            number.StartsWith("4") ? "visa"
            : number.StartsWith("34") || number.StartsWith("37") ? "amex"
            : number.Length >= 2 && int.Parse(number[..2]) is >= 51 and <= 55 ? "mastercard"
            : "unknown";

        internal static void Map(WebApplication app)
        {
            app.MapPost("/v1/payment_methods", async (HttpRequest request) =>
            {
                var form = await request.ReadFormAsync();
                string number = form["card[number]"].ToString().Replace(" ", "");
                if (!Luhn(number)) return CardError("incorrect_number", "number", "Your card number is incorrect.");
                if (!int.TryParse(form["card[exp_month]"], out int month) || month < 1 || month > 12)
                    return CardError("invalid_expiry_month", "exp_month", "Your card's expiration month is invalid.");
                if (!int.TryParse(form["card[exp_year]"], out int year)) return CardError("invalid_expiry_year", "exp_year", "Your card's expiration year is invalid.");
                if (year < 100) year += 2000;
                if (new DateTime(year, month, 1).AddMonths(1) <= DateTime.Today) return CardError("invalid_expiry_year", "exp_year", "Your card's expiration year is invalid.");
                if (string.IsNullOrEmpty(form["card[cvc]"])) return CardError("invalid_cvc", "cvc", "Your card's security code is invalid.");
                return Results.Json(new
                {
                    id = "pm_" + Convert.ToHexString(RandomNumberGenerator.GetBytes(12)).ToLowerInvariant(),
                    @object = "payment_method",
                    type = "card",
                    created = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                    livemode = false,
                    card = new { brand = Brand(number), last4 = number[^4..], exp_month = month, exp_year = year, funding = "credit" },
                });
            });
        }
    }
}
