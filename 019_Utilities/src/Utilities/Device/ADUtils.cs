using System;
using System.Linq;
using System.Text;

namespace Utilities.Device
{
    /// <summary>
    /// Account names of the directory (Active Directory): a domain user is written
    /// "user@dns.domain", a directory name as "CN=...,DC=dns,DC=domain".
    /// </summary>
    public static class ADUtils
    {
        public static bool IsDomainUser(this string userName)
        {
            int at = userName?.IndexOf('@') ?? -1;
            return at > 0 && at < userName.Length - 1 && userName.IndexOf('@', at + 1) < 0;
        }

        /// <summary>"user@dns.domain" gives "user".</summary>
        public static string UserNameFragment(this string userName)
        {
            int at = userName.IndexOf('@');
            return at < 0 ? userName : userName.Substring(0, at);
        }

        /// <summary>"user@dns.domain" gives "dns.domain".</summary>
        public static string DomainNameFragment(this string userName)
        {
            int at = userName.IndexOf('@');
            return at < 0 ? string.Empty : userName.Substring(at + 1);
        }

        /// <summary>"dns.domain" gives "DC=dns,DC=domain".</summary>
        public static string ToDistinguishedName(this string domainName)
        {
            return string.Join(",", domainName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Select(part => "DC=" + part));
        }

        /// <summary>"CN=x,OU=y,DC=dns,DC=domain" gives "dns.domain".</summary>
        public static string ToFQDNName(this string distinguishedName)
        {
            return string.Join(".", (distinguishedName ?? string.Empty).Split(',')
                .Select(part => part.Trim())
                .Where(part => part.StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                .Select(part => part.Substring(3)));
        }

        /// <summary>Escapes the characters a search filter value may not hold (RFC 4515).</summary>
        public static string EscapeLdapSearchFilter(this string value)
        {
            var escaped = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\' || c == '*' || c == '(' || c == ')' || c == '\0')
                    escaped.Append('\\').Append(((int)c).ToString("x2"));
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }
    }
}
