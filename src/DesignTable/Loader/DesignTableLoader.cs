namespace DesignTable.Loader
{
    using SQLite;
    using UnityEngine;

    /// <summary>
    /// Desing table SQLite loader.
    /// </summary>
    public class DesignTableLoader : MonoBehaviour
    {
        // singleton object.
        private static DesignTableLoader _instance = null;
        private static GameObject          _object   = null;
        private static object _lock                  = new object();

        // Opened SQLite database connection.
        protected SQLiteConnection _connection = null;

        // Work path for database accsessing.
        private static string _workPath = string.Empty;

        // Encryption password applied to each new connection.
        private static string _password = string.Empty;

        public static DesignTableLoader instance
        {
            get
            {
                // This check runs outside the lock for speed. _InitSingletone checks again under
                // the lock, so two threads racing here still create only one instance.
                if (null == _instance)
                {
                    _InitSingletone();
                }

                return _instance;
            }
        }

        public void ReleaseConnection()
        {
            _Dispose();
        }

        public void Dispose()
        {
            ReleaseConnection();
        }

        public void Close()
        {
            _Dispose();
        }

        /// <summary>
        /// Initialize and open database.
        /// </summary>
        /// <param name="name">
        /// Database name.
        /// </param>
        /// <param name="password">
        /// Encryption password.
        /// </param>
        public static void Init(string name, byte[] rawData, string password)
        {
            _OpenDB(name, rawData, password);
        }

        protected static void CreateInstance()
        {
            _InitSingletone();
        }

        /// <summary>
        /// //Create a new SQLite database connection.
        /// </summary>
        /// <param name="databasePath">
        /// Database path.
        /// </param>
        protected void CreateConnection(string databasePath)
        {
            _SetConnection(databasePath);
        }

        /// <summary>
        /// Copy a SQLite database to the data directory.
        /// </summary>
        /// <param name="name">
        /// Database name.
        /// </param>
        /// <param name="rawData">
        /// Raw data of database.
        /// </param>
        public static void _OpenDB(string name, byte[] rawData, string password)
        {
            // _workPath doubles as the "already opened" flag. After the first call, later calls
            // return here even with a different name or rawData.
            if (!string.IsNullOrEmpty(_workPath))
            {
                return;
            }

            _workPath = System.IO.Path.Combine(Application.persistentDataPath, name + ".db");
            _password = password;

            try
            {
                // Any existing file is replaced, so the file on the device always holds the bytes
                // passed in by this run.
                if (System.IO.File.Exists(_workPath))
                {
                    System.IO.File.Delete(_workPath);
                }

                System.IO.File.WriteAllBytes(_workPath, rawData);
            }
            catch (System.Exception e)
            {
                // Failures are only logged and never thrown, so Init always returns normally.
                Debug.LogError(e.Message);
                Debug.LogError("Failed to open database at the working path:" + _workPath);
            }
        }

        /// <summary>
        /// Create Singletone instance.
        /// </summary>
        protected static void _InitSingletone()
        {
            lock (_lock)
            {
                // Check again.
                if (_instance != null)
                {
                    return;
                }

                // A MonoBehaviour can only be created through AddComponent, so a fresh GameObject
                // is made to host it.
                _object = new GameObject();
                _instance = _object.AddComponent<DesignTableLoader>();
                _object.name = "DesignTableLoader";

                if (_instance._connection != null)
                {
                    return;
                }

                // Make database connection.
                _instance._Dispose();
                // The connection opens whatever _workPath holds at this moment. Init must
                // therefore run before the first access to instance, so that this path names the
                // written file.
                _instance._SetConnection(_workPath);
            }
        }

        /// <summary>
        /// Create a new SQLite database connection.
        /// </summary>
        /// <param name="databasePath">
        /// Database path.
        /// </param>
        protected void _SetConnection(string databasePath)
        {
            // In sqlite-net the false argument is storeDateTimeAsTicks, so DateTime columns are
            // read as text rather than ticks.
            _connection = new SQLiteConnection(databasePath, false);
            if (!string.IsNullOrEmpty(_password))
            {
                _connection.ExecuteScalar<string>("PRAGMA key = '" + _password.Replace("'", "''") + "'");
            }
        }

        /// <summary>
        /// Return specified item in table.
        /// </summary>
        /// <typeparam name="T">
        /// Table type.
        /// </typeparam>
        /// <param name="predicate">
        /// Predicator.
        /// </param>
        /// <returns>
        /// Found item.
        /// </returns>
        public T First<T>(System.Linq.Expressions.Expression<System.Func<T, bool>> predicate) where T : class, new()
        {
            if (_connection == null)
            {
                Debug.LogError("First. open database.");
                return null;
            }

            // Returns null when no row matches the predicate.
            return _connection.Table<T>().Where(predicate).FirstOrDefault();
        }

        public T FirstOrDefault<T>(System.Linq.Expressions.Expression<System.Func<T, bool>> predicate) where T : class, new()
        {
            if (_connection == null)
            {
                Debug.LogError("First. open database.");
                return null;
            }

            return _connection.Table<T>().Where(predicate).FirstOrDefault();
        }

        /// <summary>
        /// Return specified table.
        /// </summary>
        /// <typeparam name="T">
        /// Desired table.
        /// </typeparam>
        /// <returns>
        /// Retrieved table data.
        /// </returns>
        public System.Collections.Generic.List<T> Select<T>() where T : class, new()
        {
            if (_connection == null)
            {
                Debug.LogError("First. open database.");
                // An empty list instead of null lets callers iterate without a null check.
                return new System.Collections.Generic.List<T>();
            }

            return System.Linq.Enumerable.ToList(_connection.Table<T>());
        }

        public System.Collections.Generic.List<T> Select<T>(System.Linq.Expressions.Expression<System.Func<T, bool>> predicate) where T : class, new()
        {
            if (_connection == null)
            {
                Debug.LogError("First. open database.");
                return new System.Collections.Generic.List<T>();
            }

            return System.Linq.Enumerable.ToList(_connection.Table<T>().Where(predicate));
        }

        /// <summary>
        /// Return specified item in table.
        /// </summary>
        /// <typeparam name="T">
        /// Table type.
        /// </typeparam>
        /// <param name="pk">
        /// Primary key.
        /// </param>
        /// <returns>
        /// Found item.
        /// </returns>
        public T GetById<T>(object pk) where T : class, new()
        {
            if (_connection == null)
            {
                Debug.LogError("First. open database.");
                return null;
            }

            // Null when no row has this key (callers test for it); T needs a primary key column.
            return _connection.Find<T>(pk);
        }

        /// <summary>
        /// Return table row count.
        /// </summary>
        /// <typeparam name="T">
        /// Table type.
        /// </typeparam>
        /// <returns>
        /// Table row count.
        /// </returns>
        public long Count<T>() where T : class, new()
        {
            if (_connection == null)
            {
                // Unlike the other readers, this returns 0 without logging, so a closed connection
                // looks like an empty table.
                return 0;
            }

            // The count is computed by SQLite, and no rows are loaded into memory.
            return _connection.Table<T>().Count();
        }

        /// <summary>
        /// Return the numbers of specified condition match items.
        /// </summary>
        /// <typeparam name="T">
        /// Table type.
        /// </typeparam>
        /// <param name="predicate">
        /// Predicator.
        /// </param>
        /// <returns>
        /// Specified condition match items numbers.
        /// </returns>
        public long Count<T>(System.Linq.Expressions.Expression<System.Func<T, bool>> predicate) where T : class, new()
        {
            if (_connection == null)
            {
                return 0;
            }

            return _connection.Table<T>().Count(predicate);
        }

        /// <summary>
        /// Called only by sentence "Application.Quit()"
        /// </summary>
        private void OnApplicationQuit()
        {
            // Closing here lets the connection release the file before the process ends.
            this._Dispose();

            Debug.Log("DesignTableLoader::OnApplicationQuit");
        }

        /// <summary>
        /// Close database connection.
        /// </summary>
        public void _Dispose()
        {
            // All close paths (Dispose, Close, ReleaseConnection, quit) end here, and repeated
            // calls do nothing.
            if (_connection == null)
            {
                return;
            }

            _connection.Close();
            _connection.Dispose();
            // Clearing the field makes every reader take its "not open" branch rather than use a
            // disposed connection.
            _connection = null;
        }
    }
}
