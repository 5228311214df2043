// Stand-in for Facebook as the app's sign-in uses it (www.facebook.com and graph.facebook.com, RENSANORFacebookServices):
// the login dialog dialog/oauth?client_id=…&response_type=token&redirect_uri=… that RENSANORFacebookLoginPage shows
// in its web view, and the Graph API's GET /me?fields=…&access_token=… and DELETE /{user-id}/permissions?access_token=….
// No real accounts or tokens: the host signs a person in on the dialog (SignIn stands for them typing their Facebook
// email and password there and allowing the app), which issues an opaque token; /me answers that person's profile for a
// token it issued, and deleting the permissions (the app's logout) revokes the person's tokens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace SignInAndPayments
{
    public sealed class Facebook
    {
        sealed class Person { public string Id, FirstName, LastName, Email; }

        readonly Dictionary<string, Person> people = new Dictionary<string, Person>(StringComparer.OrdinalIgnoreCase); // by email
        readonly Dictionary<string, Person> tokens = new Dictionary<string, Person>();
        long nextId = 100000000000001;

        // The person with this email (a new Facebook user the first time) signs in on the login dialog at dialogUrl and allows
        // the app: answers the address the dialog then goes to, its redirect_uri with a new access token in the fragment.
        public string SignIn(string dialogUrl, string email, string firstName, string lastName)
        {
            var query = QueryHelpers.ParseQuery(new Uri(dialogUrl).Query);
            string redirect = query.TryGetValue("redirect_uri", out var r) ? r.ToString() : "";
            if (!new Uri(dialogUrl).AbsolutePath.EndsWith("/dialog/oauth") || !query.ContainsKey("client_id") || redirect == ""
                || query["response_type"] != "token")
                throw new ArgumentException("not a login dialog that answers with a token: " + dialogUrl);
            lock (tokens)
            {
                if (!people.TryGetValue(email, out Person person))
                    people[email] = person = new Person { Id = (nextId++).ToString(), FirstName = firstName, LastName = lastName, Email = email };
                string token = "EAA" + Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
                tokens[token] = person;
                long dataAccessExpires = DateTimeOffset.UtcNow.AddDays(90).ToUnixTimeSeconds();
                return redirect + "#access_token=" + token + "&data_access_expiration_time=" + dataAccessExpires + "&expires_in=5183999";
            }
        }

        // whether the token still lets the app read the person's profile
        public bool IsValid(string token)
        {
            lock (tokens) return tokens.ContainsKey(token);
        }

        static IResult InvalidToken() => Results.Json(new { error = new { message = "Invalid OAuth access token.", type = "OAuthException", code = 190 } },
            statusCode: StatusCodes.Status400BadRequest);

        internal void Map(WebApplication app)
        {
            app.MapGet("/me", (HttpRequest request) =>
            {
                Person person;
                lock (tokens)
                    if (!tokens.TryGetValue(request.Query["access_token"].ToString(), out person)) return InvalidToken();
                var profile = new Dictionary<string, string>
                {
                    ["id"] = person.Id, ["name"] = person.FirstName + " " + person.LastName, ["first_name"] = person.FirstName,
                    ["last_name"] = person.LastName, ["email"] = person.Email
                };
                var fields = request.Query["fields"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries).Append("id");
                return Results.Json(profile.Where(f => fields.Contains(f.Key)).ToDictionary(f => f.Key, f => f.Value));
            });
            app.MapDelete("/{id}/permissions", (string id, HttpRequest request) =>
            {
                lock (tokens)
                {
                    if (!tokens.TryGetValue(request.Query["access_token"].ToString(), out Person person) || person.Id != id) return InvalidToken();
                    foreach (string token in tokens.Where(t => t.Value == person).Select(t => t.Key).ToList())
                        tokens.Remove(token);
                }
                return Results.Json(new { success = true });
            });
        }
    }
}
