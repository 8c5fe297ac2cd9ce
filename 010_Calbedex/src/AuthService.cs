/*
 * Wraps a service client from Defaults.CreateDefaultSetting() to hash passwords, look up users,
 * open and end sessions, and change logins. Public methods build a new client on each call, while
 * private overloads take one so that salt lookup and the follow-up request share a client.
 * Password hashes use a salt and iteration count fetched from the service through GetTotalSalt,
 * then repeated SHA-256. Session inputs are also salted with a random per-session value before
 * sending. Failures of type ImportErrors.ImportException with three known error codes become
 * TransientError, TimeoutError or FatalError, and every other failure becomes ServiceError.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NordeBex.ClientLib.UserService;
using System.Collections.Generic;

internal sealed partial class AuthService
{
    public static void SetApiKey(string apiKey)
    {
        // Stored in a static field, so every later caller in the process sees the new value.
        Defaults.DefaultLabel = apiKey;
    }

    public static void Logout(string token)
    {
        Defaults.CreateDefaultSetting().Logout(token);
    }

    public static void ChangeUserLogin(string login, string password)
    {
        Defaults.CreateDefaultSetting().ChangeLogin(login, password);
    }

    public static string HashPasswordValue(string login, string password)
    {
        // Returns FullHash, which has the login name or names in front of the hash, not the bare
        // hash.
        return HashPasswordValue(Defaults.CreateDefaultSetting(), login, password).FullHash;
    }

    /// <summary>
    /// Fetches the user by key and copies it into a UserInfo that also keeps the key used for the
    /// lookup.
    /// </summary>
    private static UserInfo LoadUser(ReportSectionBuilder client, string key)
    {
        UserInfo userInfo;
        try
        {
            userInfo = UserInfo.FromViewUser(client.GetUser(key).User, key);
        }
        catch (Exception ex)
        {
            // Only these three error codes get their own exception types.
            if (ex is ImportErrors.ImportException importException)
            {
                var errorCode = importException.ErrorCode;
                if (errorCode == StringResolver.ResolveString(194213204))
                {
                    throw new TransientError(StringResolver.ResolveString(194213149));
                }
                else if (errorCode == StringResolver.ResolveString(194213190))
                {
                    throw new TimeoutError(StringResolver.ResolveString(194213128));
                }
                else if (errorCode == StringResolver.ResolveString(194213234))
                {
                    throw new FatalError(StringResolver.ResolveString(194213173));
                }
            }
            // Any other failure, including an ImportException with an unlisted code, is wrapped
            // with the original as inner exception.
            throw new ServiceError(ex.Message, ex);
        }

        return userInfo;
    }

    public static UserInfo LoadUserInfoHashed(string login, string password)
    {
        var client = Defaults.CreateDefaultSetting();
        // The lookup key is the full hashed credential, so the same client serves both the salt
        // lookups and the user fetch.
        return LoadUser(client, HashPasswordValue(client, login, password).FullHash);
    }

    public static UserSessionClaims GetSessionClaims(string token)
    {
        return Defaults.CreateDefaultSetting().GetSessionClaims(token).Value;
    }

    public static AuthorizeBegin BeginEmailAuthorization(string login)
    {
        return Defaults.CreateDefaultSetting().AuthorizeBegin(new UserIdentity() { Value = login, ValueType = (UserIdentityTypeEnum)2 }, AuthenticationMethodReferenceEnum.EmailOneTimePassword, null).Value;
    }

    public static UserSession CreateSession(ReportSectionBuilder client, UserIdentity userIdentity, string login, IList<UserAuthenticationInput> userAuthenticationInputs, string code)
    {
        try
        {
            // At least an identity or one input must be given; this exception is caught below and
            // resurfaces as ServiceError.
            if (userIdentity == null && (userAuthenticationInputs == null || !userAuthenticationInputs.Any()))
                throw new Exception(StringResolver.ResolveString(194213087));
            string sessionSalt;
            // The session salt comes from four random non-zero bytes read as an unsigned integer
            // in decimal, e.g. bytes 1,1,1,1 give "16843009".
            using (var rng = RandomNumberGenerator.Create())
            {
                var randombytes = new byte[4];
                rng.GetNonZeroBytes(randombytes);
                var randomvalue = BitConverter.ToUInt32(randombytes, 0);
                sessionSalt = randomvalue.ToString();
            }
            var saltedInputs = new List<UserAuthenticationInput>();
            if (userIdentity == null)
                userIdentity = new UserIdentity { Value = login, ValueType = UserIdentityTypeEnum.Login };
            if (userAuthenticationInputs != null)
            {
                foreach (var authInput in userAuthenticationInputs)
                {
                    var authCode = authInput.Code;
                    // For HashedPassword inputs the raw password is first hashed with the server
                    // salt, using the bare Hash without the login prefix; the login falls back to
                    // the identity value.
                    if (authInput.CodeType == UserAuthenticationInputTypeEnum.HashedPassword)
                        authCode = HashPasswordValue(client, login ?? userIdentity.Value, authInput.Code).Hash;
                    // Every code, hashed or not, is salted with the same session salt, and that
                    // salt goes with the request.
                    var saltedCode = CryptoHelper.SaltString(authCode, sessionSalt);
                    saltedInputs.Add(new UserAuthenticationInput { Code = saltedCode, CodeType = authInput.CodeType });
                }
            }

            return client.CreateSession(userIdentity, saltedInputs, sessionSalt, null, code).Value;
        }
        catch (Exception ex)
        {
            // Same error-code mapping as LoadUser.
            if (ex is ImportErrors.ImportException importException)
            {
                var FaultCode = importException.ErrorCode;
                if (FaultCode == StringResolver.ResolveString(194213204))
                    throw new TransientError(StringResolver.ResolveString(194213149));
                else if (FaultCode == StringResolver.ResolveString(194213190))
                    throw new TimeoutError(StringResolver.ResolveString(194213128));
                else if (FaultCode == StringResolver.ResolveString(194213234))
                    throw new FatalError(StringResolver.ResolveString(194213173));
            }
            throw new ServiceError(ex.Message, ex);
        }
    }

    public static UserSession StartSession(UserIdentity userIdentity)
    {
        // With no inputs the session is requested with an empty input list.
        return CreateSession(Defaults.CreateDefaultSetting(), userIdentity, null, null, null);
    }

    public static UserSession StartSessionWithInputs(string login, IList<UserAuthenticationInput> userAuthenticationInputs)
    {
        return CreateSession(Defaults.CreateDefaultSetting(), null, login, userAuthenticationInputs, null);
    }

    public static UserSession StartSessionWithCode(string login, string loginCode, UserAuthenticationInputTypeEnum codeType, string code)
    {
        // Hashed passwords must go through StartSessionWithInputs, because this path passes codes
        // on unhashed.
        if (codeType == UserAuthenticationInputTypeEnum.HashedPassword)
            throw new Exception(StringResolver.ResolveString(194213099));
        // Sends two inputs, the login code first and the caller's code second; both are salted in
        // CreateSession.
        return StartSessionWithInputs(login, new UserAuthenticationInput[]
        {
            new UserAuthenticationInput { Code = loginCode, CodeType = (UserAuthenticationInputTypeEnum)1 },
            new UserAuthenticationInput { Code = code, CodeType = codeType }
        });
    }

    public static UserSession StartSessionFromInputs(UserIdentity userIdentity, string code, UserAuthenticationInput[] userAuthenticationInputs)
    {
        return CreateSession(Defaults.CreateDefaultSetting(), userIdentity, null, userAuthenticationInputs, code);
    }

    public static UserInfo LoadUser(string key)
    {
        return LoadUser(Defaults.CreateDefaultSetting(), key);
    }

    /// <summary>
    /// Returns the text before the first colon, e.g. "a:b:c" gives "a"; without a colon the whole
    /// string comes back.
    /// </summary>
    public static string ExtractLoginName(string tokenString)
    {
        if (tokenString.Contains(':'))
        {
            return tokenString.Substring(0, tokenString.IndexOf(':'));
        }
        return tokenString;
    }

    /// <summary>
    /// Hashes the UTF-8 bytes, then each digest again, and returns Base64; zero or negative
    /// iterations return the input's bytes unhashed, as Base64.
    /// </summary>
    public static string HashRepeatedly(string value, int iterations)
    {
        SHA256 sha256 = SHA256.Create();
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        for (int i = 0; i < iterations; i++)
        {
            bytes = sha256.ComputeHash(bytes);
        }
        return Convert.ToBase64String(bytes);
    }

    /// <summary>
    /// Unlike HashPasswordValue, this applies no extra outer round and returns the salt through the
    /// out parameter; only the login is trimmed, not the password.
    /// </summary>
    public static string GetSaltedHash(string login, string password, out string salt)
    {
        login = login.Trim();

        if (login.Contains(':'))
            throw new Exception(StringResolver.ResolveString(194213051));

        ResponseSalt responseSalt = Defaults.CreateDefaultSetting().GetTotalSalt(login);
        salt = responseSalt.Salt;

        return HashRepeatedly(password + responseSalt.Salt, responseSalt.HashCount);
    }

    /// <summary>
    /// Splits the trimmed token at the first colon, or else the first space, only when the
    /// separator is past index 0: "alice:bob" gives "alice" and "bob", while ":x" stays one login.
    /// </summary>
    private static HashedCredential HashPasswordValue(ReportSectionBuilder client, string tokenString, string password)
    {
        tokenString = tokenString.Trim();
        string firstLogin = tokenString;
        string secondLogin = null;
        int separatorIndex = tokenString.IndexOf(':');

        if (separatorIndex < 0)
            separatorIndex = tokenString.IndexOf(' ');
        if (separatorIndex > 0)
        {
            firstLogin = tokenString.Substring(0, separatorIndex);
            secondLogin = tokenString.Substring(separatorIndex + 1);
        }

        ResponseSalt firstSalt = client.GetTotalSalt(firstLogin);
        string hash;
        string fullHash;

        if (secondLogin == null)
        {
            // Inner hash uses the login's own salt and count; one more round with the same salt
            // appended gives the stored hash.
            hash = HashRepeatedly(HashRepeatedly(password + firstSalt.Salt, firstSalt.HashCount) + firstSalt.Salt, 1);
            fullHash = firstLogin + StringResolver.ResolveString(194175799) + hash;
        }
        else
        {
            ResponseSalt secondSalt = client.GetTotalSalt(secondLogin);

            // A non-zero result for the second login stops hashing with the service's message.
            if (secondSalt.Result != 0)
                throw new ServiceError(secondSalt.Message, null);
            // The inner hash uses the second login's salt and count, but the outer round uses the
            // first login's salt.
            hash = HashRepeatedly(HashRepeatedly(password + secondSalt.Salt, secondSalt.HashCount) + firstSalt.Salt, 1);
            // FullHash joins both logins and the hash with the same separator used in the
            // single-login case.
            fullHash = firstLogin + StringResolver.ResolveString(194175799) + secondLogin + StringResolver.ResolveString(194175799) + hash;
        }

        return new HashedCredential { FullHash = fullHash, Hash = hash };
    }

    public static ResponseExternalLogin ExternalLogin(string domainName, string providerName)
    {
        return Defaults.CreateDefaultSetting().GetExternalLogin(domainName, providerName);
    }

    /// <summary>
    /// Flat copy of the service's ViewUser plus the Key it was fetched with.
    /// </summary>
    public sealed class UserInfo
    {
        public string Key;
        public int Id;
        public string EMail;
        public string Login;
        public string Guid;
        public DateTime Created;
        public DateTime Changed;
        public string FirstName;
        public string LastName;
        public string Phone;
        public string Company;
        public string Language;
        public bool Newsletter;
        public bool IsActive;

        internal static UserInfo FromViewUser(ViewUser viewUser, string key)
        {
            return new UserInfo
            {
                Key = key,
                Id = viewUser.ID,
                Guid = viewUser.Guid,
                EMail = viewUser.EMail,
                Login = viewUser.Login,
                Created = viewUser.Created,
                Changed = viewUser.Changed,
                FirstName = viewUser.FirstName,
                LastName = viewUser.LastName,
                Company = viewUser.Company,
                Phone = viewUser.Phone,
                Language = viewUser.Language,
                Newsletter = viewUser.Newsletter,
                IsActive = viewUser.IsActive
            };
        }
    }

    /// <summary>
    /// Hash is the bare value salted into session inputs; FullHash prefixes the logins and serves
    /// as the user lookup key.
    /// </summary>
    private sealed class HashedCredential
    {
        public string FullHash;
        public string Hash;
    }
}
