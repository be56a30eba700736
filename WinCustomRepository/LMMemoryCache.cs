using System;
using System.Runtime.Caching;
using System.Threading.Tasks;
using System.Threading;

namespace WinCustomRepository
{
    /// <summary>
    /// Caches one value under a fixed key after the instance's prefix in the process-wide
    /// MemoryCache.Default, so instances with the same prefix read and write the same entry.
    /// </summary>
    public class LMMemoryCache
    {
        private readonly MemoryCache _cache;
        private readonly string _cachePrefix;
        private string TokenKey { get; } = "LMAccess_Token";

        public LMMemoryCache(string cachePrefix = "")
        {
            _cachePrefix = cachePrefix;
            _cache = MemoryCache.Default;
        }

        /// <summary>
        /// Without an expire argument the entry lasts one minute. Once stored it stays until it
        /// expires, whatever populator later callers pass.
        /// </summary>
        public async Task<T> GetOrCreateAsync<T>(Func<T> populator, TimeSpan expire = default(TimeSpan))
        {
            string localKey = _cachePrefix + TokenKey;
            // Every call makes its own semaphore, so concurrent callers do not block each other
            // and can all run the populator; MemoryCache.Add keeps the first value stored.
            SemaphoreSlim locker = new SemaphoreSlim(1);
            if (expire == default)
                expire = TimeSpan.FromMinutes(1);
            object data = _cache.Get(localKey);
            if (data == null)
            {
                await locker.WaitAsync().ConfigureAwait(true);
                try
                {
                    data = _cache.Get(localKey);
                    if (data == null)
                    {
                        data = populator();

                        _cache.Add(localKey, data, DateTimeOffset.Now.Add(expire));
                    }
                }
                finally
                {
                    locker.Release();
                }
            }
            // The cast throws when the stored value is of another type than T, since callers with
            // the same prefix share the same key.
            return (T)data;
        }


        public void Remove() => _cache.Remove(
                    _cachePrefix + TokenKey);
    }
}
