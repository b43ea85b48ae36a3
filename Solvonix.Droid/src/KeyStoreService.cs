/*
 * Reads and deletes JSON-serialized values by key, and stores them in the Xamarin.Essentials
 * SecureStorage. Reads check SecureStorage first and fall back to a Java KeyStore file in
 * app-private storage, where each key is an alias whose secret key bytes hold UTF-8 JSON. A value
 * found through that fallback is copied into SecureStorage so later reads come from there. The
 * KeyStore is loaded lazily on the first Retrieve or Remove and guarded by a reader-writer lock.
 * Each change is written back to the file on a pool thread under a static file lock.
 */
using Android.Content;
using Java.IO;
using Java.Security;
using Javax.Crypto;
using Newtonsoft.Json;
using Solvonix.Core;
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Solvonix.Droid
{
    public class KeyStoreService : IPlatformSecureStore, SAL.ISecureStore
    {
        private const string STORE_NAME = "WWS.Securestore";
        /// <summary>
        /// The same characters unlock the store file on load and save, and they also protect each
        /// entry through the protection parameter below.
        /// </summary>
        private static readonly char[] _password = "KEYSTORE_PASSWORD_PLACEHOLDER".ToCharArray();
        /// <summary>
        /// Held weakly, so a collected Context makes loading start from an empty keystore and makes
        /// Commit skip writing the file.
        /// </summary>
        private readonly System.WeakReference<Context> _context;
        private KeyStore _keystoreInstance;
        private static readonly object _fileLock = new object();
        private readonly ReaderWriterLockSlim _padlock = new ReaderWriterLockSlim();
        private KeyStore.IProtectionParameter _protectionParameter = new KeyStore.PasswordProtection(_password);

        public KeyStoreService(Context ctx)
        {
            _context = new System.WeakReference<Context>(ctx);
        }

        /// <summary>
        /// When neither store has the key, Retrieve returns default(T), and that value is still
        /// serialized and saved. For a reference type this stores the text "null", which is not
        /// empty, so the next call deserializes it from SecureStorage and returns null without
        /// touching the KeyStore.
        /// </summary>
        public async Task<T> RetrieveAsync<T>(string key) where T : new()
        {
            var rtn = await Xamarin.Essentials.SecureStorage.GetAsync(key);

            if (!string.IsNullOrEmpty(rtn))
                return JsonConvert.DeserializeObject<T>(rtn);

            var value = Retrieve<T>(key);

            await Xamarin.Essentials.SecureStorage.SetAsync(key, JsonConvert.SerializeObject(value));

            return value;
        }

        public T Retrieve<T>(string key) where T : new()
        {
            // The null check runs outside any lock; initialization itself takes the write lock.
            if (_keystoreInstance == null)
            {
                InitializeKeystoreInstance();
            }

            var value = default(T);
            var readFailed = false;

            _padlock.EnterReadLock();

            try
            {
                // A missing alias leaves value as default(T) and is not treated as a failure.
                if (_keystoreInstance.ContainsAlias(key))
                {
                    var entry = _keystoreInstance.GetEntry(key, _protectionParameter);
                    // An entry of another kind makes the 'as' cast yield null, so reading
                    // SecretKey throws and the catch below treats it as a failed read.
                    var secretKeyEntry = entry as KeyStore.SecretKeyEntry;
                    ISecretKey secretKey = secretKeyEntry.SecretKey;
                    if (secretKey != null)
                    {
                        var bytes = secretKey.GetEncoded();
                        var storedValue = Encoding.UTF8.GetString(bytes);

                        value = JsonConvert.DeserializeObject<T>(storedValue);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure counts here, including a JSON string that does not deserialize to T.
                readFailed = true;
            }
            finally
            {
                _padlock.ExitReadLock();
            }

            // Remove runs only after the read lock is released, because Remove takes the write
            // lock and ReaderWriterLockSlim by default throws if a thread holding a read lock asks
            // for a write lock.
            if (readFailed)
            {
                // nuke keystore since read failed.
                Remove(key);
            }

            return value;
        }

        /// <summary>
        /// Private method, initialize the keystore instance
        /// </summary>
        private void InitializeKeystoreInstance()
        {
            KeyStore keystore = null;
            try
            {
                keystore = KeyStore.GetInstance(KeyStore.DefaultType);

                // The write lock is taken after GetInstance succeeds; the finally block below
                // releases it.
                _padlock.EnterWriteLock();

                if (_context.TryGetTarget(out var context))
                {
                    using (var input = context.OpenFileInput(STORE_NAME))
                    {
                        keystore.Load(input, _password);
                    }
                }
                else
                {
                    // With no Context left, the instance starts as an empty keystore.
                    keystore.Load(null, _password);
                }
            }
            catch (Exception ex)
            {
                // A missing or unreadable store file also leaves an empty keystore, so the first
                // run starts clean.
                keystore.Load(null, _password);
            }
            finally
            {
                // The instance is published before Commit, which would otherwise see null and call
                // back into initialization.
                _keystoreInstance = keystore;
                Commit();
                _padlock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Remove the specified key
        /// </summary>
        /// <param name="key">Key to remove</param>
        /// <returns>Always true</returns>
        public bool Remove(string key)
        {
            if (_keystoreInstance == null)
            {
                InitializeKeystoreInstance();
            }
            _padlock.EnterWriteLock();

            try
            {
                _keystoreInstance.DeleteEntry(key);
                Commit();
                return true;
            }
            finally
            {
                _padlock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Commit the keystore to its file
        /// </summary>
        private async void Commit()
        {
            // Commit returns to its caller at the first await, so Remove reports true before the
            // file is written. Exceptions from the write are swallowed.
            if (_keystoreInstance == null)
            {
                InitializeKeystoreInstance();
            }
            try
            {
                await Task.Run(() => 
                {
                    if (_context.TryGetTarget(out var context))
                    {
                            // The lock is static so file writes from every instance of this
                            // service never interleave.
                            lock (_fileLock)
                            {
                                using (var output = context.OpenFileOutput(STORE_NAME, FileCreationMode.Private))
                                {
                                    _keystoreInstance.Store(output, _password);
                                }
                            }
                      
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Values stored here go only to SecureStorage; the KeyStore is only read as a fallback by
        /// Retrieve.
        /// </summary>
        Task SAL.ISecureStore.StoreAsync(string key, object item)
        {
            return Xamarin.Essentials.SecureStorage.SetAsync(key, JsonConvert.SerializeObject(item));
        }

        async Task SAL.ISecureStore.RemoveAsync(string key)
        {
            // The KeyStore alias is deleted as well as the SecureStorage value. That
            // delete runs on a pool thread because it takes a lock and rewrites the file.
            Xamarin.Essentials.SecureStorage.Remove(key);
            await Task.Run(() => Remove(key));
        }
    }
}
