/*
 * Validates a JWT against values from OpenID discovery. Validate parses the token and rejects any
 * header algorithm other than RS256, RS384 or RS512. ValidateToken then builds RSA keys from the
 * key set so the library can check the signature, issuer, audience and lifetime. Finally the token
 * must carry a set of login claims. Every failure returns null, and success wraps the principal
 * and its algorithm for later claim lookups.
 */
using System.Linq;
using System.Security.Claims;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Tokens;
using System.Collections.Generic;
using IdentityModel;
using IdentityModel.Jwk;
using System;
using Daldevel.RemoteDesktopManager.Business.WebAuthentication;

namespace A
{
    internal class JwtValidation
    {
        /// <summary>
        /// Fills the allowed algorithm set once, before any Validate call reads it.
        /// </summary>
        static JwtValidation()
        {
            HashSet<string> hashSet = new HashSet<string>();
            hashSet.Add(SecurityAlgorithms.RsaSha256);
            hashSet.Add(SecurityAlgorithms.RsaSha384);
            hashSet.Add(SecurityAlgorithms.RsaSha512);
            JwtValidation.ValidSignatureAlgorithms = hashSet;
        }

        /// <summary>
        /// Only Validate creates instances, so every instance holds a principal that passed all
        /// checks.
        /// </summary>
        private JwtValidation(ClaimsPrincipal user, string algorithm)
        {
            User = user;
            Algorithm = algorithm;
        }

        public static JwtValidation Validate(string tokenString, string audience, Endpoints endpoints)
        {
            JwtSecurityTokenHandler jwtSecurityTokenHandler = new JwtSecurityTokenHandler();
            // Clearing the map keeps short claim names such as sub and role unchanged, which
            // NameClaimType, RoleClaimType and the required-claim check below rely on.
            jwtSecurityTokenHandler.InboundClaimTypeMap.Clear();
            // With five minutes of clock skew, a token that expired at 12:00 still passes at
            // 12:04.
            TokenValidationParameters tokenValidationParameters = new TokenValidationParameters()
            {
                ValidIssuer = endpoints.Issuer,
                ValidAudience = audience,
                ValidateIssuer = true,
                NameClaimType = "sub",
                RoleClaimType = "role",
                ClockSkew = TimeSpan.FromMinutes(5)
            };

            JwtSecurityToken securityToken;
            try
            {
                // This only parses the token so its header can be inspected; no signature is
                // checked yet.
                securityToken = jwtSecurityTokenHandler.ReadJwtToken(tokenString);
            }
            catch (Exception)
            {
                // Invalid token
                return null;
            }

            var algorithm = securityToken.Header.Alg;
            if (string.Equals(algorithm, SecurityAlgorithms.None))
            {
                return null;
            }
            // Allow-list check: a token whose header says HS256 returns null here, before any key
            // is tried.
            if (!ValidSignatureAlgorithms.Contains(algorithm))
            {
                return null;
            }

            ClaimsPrincipal user;
            try
            {
                user = ValidateToken(tokenString, jwtSecurityTokenHandler, tokenValidationParameters, endpoints.KeySet);
            } catch (Exception)
            {
                // Invalid token
                return null;
            }

            // Any missing required claim makes the token invalid; the returned message itself is
            // discarded.
            if (!string.IsNullOrWhiteSpace(GetMissingAfterLoginClaim(user))) {
                return null;
            }

            return new JwtValidation(user, algorithm);
        }

        public string Algorithm { get; }
        public ClaimsPrincipal User { get; }

        /// <summary>
        /// Returns a message naming the first required claim the principal lacks, checked in list
        /// order, or null when all are present.
        /// </summary>
        static string GetMissingAfterLoginClaim(ClaimsPrincipal principal) {

            var claimsNeeded = new List<string>();
            claimsNeeded.Add(JwtClaimTypes.Subject);
            claimsNeeded.Add(JwtClaimTypes.AuthenticationTime);
            claimsNeeded.Add(JwtClaimTypes.IdentityProvider);
            claimsNeeded.Add(JwtClaimTypes.AuthenticationMethod);
            claimsNeeded.Add(StringTable.cdb4e4dafdd283303a7a2ae4ad7df810c(26856));

            foreach (var claimName in claimsNeeded) {
                if (principal.FindFirst(claimName) == null) {
                    return claimName + " claim not present in the jwt token.";
                }
            }
            return null;
        }

        static ClaimsPrincipal ValidateToken(string tokenString, JwtSecurityTokenHandler tokenHandler
                                             , TokenValidationParameters validationParameters, IdentityModel.Jwk.JsonWebKeySet jsonWebKeySet)
        {
            // The parameters built in Validate leave RequireSignedTokens at the library default of
            // true, so the signing keys are rebuilt from the key set on every call.
            if (validationParameters.RequireSignedTokens)
            {
                var keys = new List<SecurityKey>();
                foreach (var jsonWebKey in jsonWebKeySet.Keys)
                {
                    // Keys without an exponent or modulus cannot form an RSA key and are skipped.
                    // Keys with no use value are kept, and only those marked for something other
                    // than signing are dropped.
                    if (string.IsNullOrWhiteSpace(jsonWebKey.E))
                    {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(jsonWebKey.N))
                    {
                        continue;
                    }
                    if ( (jsonWebKey.Use != JsonWebKeyUseNames.Sig) && (jsonWebKey.Use != null))
                    {
                        continue;
                    }

                    var jwk_e = Base64Url.Decode(jsonWebKey.E);
                    var jwk_n = Base64Url.Decode(jsonWebKey.N);
                    var key = new RsaSecurityKey(new System.Security.Cryptography.RSAParameters
                    {
                        Exponent = jwk_e,
                        Modulus = jwk_n
                    })
                    {
                        // Carrying the kid lets the handler match the key id in the token header
                        // to this key.
                        KeyId = jsonWebKey.Kid
                    };
                    keys.Add(key);
                }
                validationParameters.IssuerSigningKeys = keys;
            }
            // Throws on a bad signature, issuer, audience or lifetime, and Validate turns that
            // into null.
            return tokenHandler.ValidateToken(tokenString, validationParameters, out _);
        }

        public string GetClaimValue(string claimType)
        {
            // Returns the value of the first claim of that type, or null when none matches.
            return User?.Claims?.FirstOrDefault(c => c.Type == claimType)?.Value;
        }

        private static ICollection<string> ValidSignatureAlgorithms { get; }
    }
}
