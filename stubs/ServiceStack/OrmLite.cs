// Stand-in for ServiceStack: an OrmLite-like table store (one JSON file, or memory) with the few calls the
// services make on Db, and the user-auth repository kept in it.
using System.Data;
using System.IO;
using System.Linq.Expressions;
using ServiceStack.Data;
using ServiceStack.OrmLite;
using ServiceStack.Text;

namespace ServiceStack.Data
{
    public interface IDbConnectionFactory
    {
        IDbConnection OpenDbConnection();
        IDbConnection CreateDbConnection();
    }
}

namespace ServiceStack.OrmLite
{
    /// <summary>Tables of rows, one per row type, kept as JSON in the file <c>connectionString</c> names (":memory:" keeps them in memory).</summary>
    public class OrmLiteConnectionFactory : IDbConnectionFactory
    {
        public const string InMemory = ":memory:";
        private readonly object sync = new object();
        private Dictionary<string, string> tables;

        public OrmLiteConnectionFactory(string connectionString)
        {
            ConnectionString = connectionString;
            tables = new Dictionary<string, string>();
        }

        public string ConnectionString { get; }

        public IDbConnection OpenDbConnection()
        {
            var connection = CreateDbConnection();
            connection.Open();
            return connection;
        }

        public IDbConnection CreateDbConnection() => new OrmLiteConnection(this);

        /// <summary>Reads the table of T, lets <paramref name="change"/> edit it and writes it back when it returns true.</summary>
        internal List<T> Table<T>(Func<List<T>, bool> change = null)
        {
            lock (sync)
            {
                // The file is shared by the programs that open it (a unit's hosts share their user
                // database): each access reads it anew.
                if (ConnectionString != InMemory && File.Exists(ConnectionString))
                {
                    tables = JsonSerializer.DeserializeFromString<Dictionary<string, string>>(File.ReadAllText(ConnectionString)) ?? new Dictionary<string, string>();
                }
                var rows = tables.TryGetValue(typeof(T).Name, out var json) ? JsonSerializer.DeserializeFromString<List<T>>(json) : new List<T>();
                if (change != null && change(rows))
                {
                    tables[typeof(T).Name] = JsonSerializer.SerializeToString(rows);
                    if (ConnectionString != InMemory)
                    {
                        var directory = Path.GetDirectoryName(Path.GetFullPath(ConnectionString));
                        Directory.CreateDirectory(directory);
                        File.WriteAllText(ConnectionString, JsonSerializer.SerializeToString(tables));
                    }
                }
                return rows;
            }
        }
    }

    public class OrmLiteConnection : IDbConnection
    {
        public OrmLiteConnection(OrmLiteConnectionFactory factory) { Factory = factory; }

        public OrmLiteConnectionFactory Factory { get; }
        public string ConnectionString { get => Factory.ConnectionString; set { } }
        public int ConnectionTimeout => 0;
        public string Database => Factory.ConnectionString;
        public ConnectionState State { get; private set; }

        public void Open() => State = ConnectionState.Open;
        public void Close() => State = ConnectionState.Closed;
        public void Dispose() => Close();
        public IDbTransaction BeginTransaction() => throw new NotSupportedException();
        public IDbTransaction BeginTransaction(IsolationLevel il) => throw new NotSupportedException();
        public void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        public IDbCommand CreateCommand() => throw new NotSupportedException();
    }

    /// <summary>The row calls; a row's key is its Id property.</summary>
    public static class OrmLiteApi
    {
        public static List<T> Select<T>(this IDbConnection db) => Store(db).Table<T>();

        public static int Delete<T>(this IDbConnection db, Expression<Func<T, bool>> where)
        {
            var match = where.Compile();
            var count = 0;
            Store(db).Table<T>(rows => (count = rows.RemoveAll(r => match(r))) > 0);
            return count;
        }

        public static int Delete<T>(this IDbConnection db, T row)
        {
            var id = IdOf(row);
            return db.Delete<T>(r => Equals(IdOf(r), id));
        }

        /// <summary>Adds the row; an int Id of 0 is given the next free number.</summary>
        public static void Insert<T>(this IDbConnection db, T row) => Store(db).Table<T>(rows =>
        {
            var property = typeof(T).GetProperty("Id");
            if (property?.PropertyType == typeof(int) && (int)property.GetValue(row) == 0)
            {
                property.SetValue(row, rows.Select(r => (int)property.GetValue(r)).DefaultIfEmpty(0).Max() + 1);
            }
            rows.Add(row);
            return true;
        });

        /// <summary>Replaces the row with the same Id.</summary>
        public static void Update<T>(this IDbConnection db, T row) => Store(db).Table<T>(rows =>
        {
            var index = rows.FindIndex(r => Equals(IdOf(r), IdOf(row)));
            if (index >= 0)
            {
                rows[index] = row;
            }
            return index >= 0;
        });

        private static object IdOf<T>(T row) => typeof(T).GetProperty("Id")?.GetValue(row);

        private static OrmLiteConnectionFactory Store(IDbConnection db) =>
            (db as OrmLiteConnection)?.Factory ?? throw new NotSupportedException("Not an OrmLite connection");
    }
}

namespace ServiceStack.Auth
{
    /// <summary>The user store (UserAuth rows) over an OrmLite connection factory; passwords are salted hashes.</summary>
    public class OrmLiteAuthRepository : IUserAuthRepository
    {
        private readonly IDbConnectionFactory dbFactory;

        public OrmLiteAuthRepository(IDbConnectionFactory dbFactory) { this.dbFactory = dbFactory; }

        public IUserAuth GetUserAuthByUserName(string userNameOrEmail)
        {
            using (var db = dbFactory.OpenDbConnection())
            {
                return userNameOrEmail == null ? null : db.Select<UserAuth>().FirstOrDefault(u =>
                    userNameOrEmail.EqualsIgnoreCase(u.UserName) || (u.Email != null && userNameOrEmail.EqualsIgnoreCase(u.Email)));
            }
        }

        public bool TryAuthenticate(string userName, string password, out IUserAuth userAuth)
        {
            userAuth = GetUserAuthByUserName(userName);
            if (userAuth != null && SaltedHash.VerifyHashString(password, userAuth.PasswordHash, userAuth.Salt))
            {
                return true;
            }
            userAuth = null;
            return false;
        }

        public IUserAuth CreateUserAuth(IUserAuth newUser, string password)
        {
            if (string.IsNullOrEmpty(newUser.UserName) || string.IsNullOrEmpty(password))
            {
                throw new ArgumentException("UserName and password are required");
            }
            if (GetUserAuthByUserName(newUser.UserName) != null)
            {
                throw new ArgumentException("User " + newUser.UserName + " already exists");
            }
            var userAuth = newUser as UserAuth ?? newUser.ConvertTo<UserAuth>();
            SaltedHash.GetHashAndSaltString(password, out var hash, out var salt);
            userAuth.PasswordHash = hash;
            userAuth.Salt = salt;
            userAuth.CreatedDate = userAuth.ModifiedDate = DateTime.UtcNow;
            using (var db = dbFactory.OpenDbConnection())
            {
                db.Insert(userAuth);
            }
            return userAuth;
        }

        /// <summary>Stores <paramref name="newUser"/> in place of <paramref name="existingUser"/>, with a new password when one is given.</summary>
        public IUserAuth UpdateUserAuth(IUserAuth existingUser, IUserAuth newUser, string password)
        {
            var other = GetUserAuthByUserName(newUser.UserName);
            if (other != null && other.Id != existingUser.Id)
            {
                throw new ArgumentException("User " + newUser.UserName + " already exists");
            }
            newUser.Id = existingUser.Id;
            newUser.CreatedDate = existingUser.CreatedDate;
            if (!string.IsNullOrEmpty(password))
            {
                SaltedHash.GetHashAndSaltString(password, out var hash, out var salt);
                newUser.PasswordHash = hash;
                newUser.Salt = salt;
            }
            SaveUserAuth(newUser);
            return newUser;
        }

        public void SaveUserAuth(IUserAuth userAuth)
        {
            var row = userAuth as UserAuth ?? userAuth.ConvertTo<UserAuth>();
            row.ModifiedDate = DateTime.UtcNow;
            using (var db = dbFactory.OpenDbConnection())
            {
                if (row.Id == 0)
                {
                    row.CreatedDate = row.ModifiedDate;
                    db.Insert(row);
                }
                else
                {
                    db.Update(row);
                }
            }
        }
    }
}
