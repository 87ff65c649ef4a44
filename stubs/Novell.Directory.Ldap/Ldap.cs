// Stand-in for the directory (LDAP) client library: there is no directory server here, so a connection opens
// to nothing and every bind is refused with "invalid credentials"; a login against the directory always fails.
// Called members only.
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Novell.Directory.Ldap
{
    public delegate bool RemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors);

    public class LdapException : Exception
    {
        public const int OperationsError = 1;
        public const int InvalidCredentials = 49;

        public LdapException(string message, int resultCode) : base(message)
        {
            ResultCode = resultCode;
        }

        public int ResultCode { get; }
    }

    public class LdapConstraints
    {
        public bool ReferralFollowing { get; set; }
    }

    public class LdapSearchConstraints : LdapConstraints
    {
        public int BatchSize { get; set; }
        public int TimeLimit { get; set; }
    }

    public class LdapAttribute
    {
        public LdapAttribute(string name, params string[] values)
        {
            Name = name;
            StringValueArray = values;
        }

        public string Name { get; }
        public string StringValue => StringValueArray.FirstOrDefault();
        public string[] StringValueArray { get; }
    }

    public class LdapEntry
    {
        private readonly Dictionary<string, LdapAttribute> attributes;

        public LdapEntry(string dn, IEnumerable<LdapAttribute> attributes)
        {
            Dn = dn;
            this.attributes = attributes.ToDictionary(a => a.Name, StringComparer.OrdinalIgnoreCase);
        }

        public string Dn { get; }

        public LdapAttribute GetAttribute(string name) => attributes.TryGetValue(name, out var attribute) ? attribute : null;
    }

    public class LdapSearchResults
    {
        private readonly Queue<LdapEntry> entries;

        public LdapSearchResults(IEnumerable<LdapEntry> entries)
        {
            this.entries = new Queue<LdapEntry>(entries);
        }

        public bool HasMore() => entries.Count > 0;

        public LdapEntry Next() => entries.Count > 0 ? entries.Dequeue() : throw new LdapException("No more results", LdapException.OperationsError);
    }

    public class LdapConnection
    {
        public const int ScopeSub = 2;

        public LdapSearchConstraints Constraints { get; set; } = new LdapSearchConstraints();
        public bool SecureSocketLayer { get; set; }
        public event RemoteCertificateValidationCallback UserDefinedServerCertValidationDelegate;
        public bool Connected { get; private set; }
        public bool Bound { get; private set; }

        public void Connect(string host, int port)
        {
            Connected = true;
        }

        /// <summary>The directory knows no account, so it refuses every bind.</summary>
        public void Bind(string dn, string password)
        {
            if (!Connected)
            {
                throw new LdapException("Not connected", LdapException.OperationsError);
            }
            Bound = false;
            throw new LdapException("Invalid Credentials", LdapException.InvalidCredentials);
        }

        /// <summary>Searching needs a bound connection, which this directory never grants.</summary>
        public LdapSearchResults Search(string @base, int scope, string filter, string[] attrs, bool typesOnly, LdapSearchConstraints constraints)
        {
            if (!Bound)
            {
                throw new LdapException("Operations Error: not bound", LdapException.OperationsError);
            }
            return new LdapSearchResults(Enumerable.Empty<LdapEntry>());
        }

        public void Disconnect()
        {
            Connected = false;
            Bound = false;
        }
    }
}
