// Stand-in for Xamarin.Essentials' SecureStorage, whose netstandard build throws on every call:
// the values live in one file in the app's data folder (IXLANIX_DATA, else the user's local
// application data folder), so they survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static readonly object _lock = new object();

        /// <summary>A file in the app's data folder, the device's own storage.</summary>
        internal static string DataFile(string name)
        {
            var folder = Environment.GetEnvironmentVariable("IXLANIX_DATA");
            if (string.IsNullOrEmpty(folder))
                folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        internal static Dictionary<string, string> Read(string path)
        {
            return File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        private static string FilePath => DataFile("securestorage.json");

        public static Task<string> GetAsync(string key)
        {
            lock (_lock)
                return Task.FromResult(Read(FilePath).TryGetValue(key, out var value) ? value : null);
        }

        public static Task SetAsync(string key, string value)
        {
            lock (_lock)
            {
                var path = FilePath;
                var values = Read(path);
                values[key] = value;
                File.WriteAllText(path, JsonConvert.SerializeObject(values));
            }
            return Task.CompletedTask;
        }
    }
}
