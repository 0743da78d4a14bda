// Stand-in for Plugin.Permissions (not served here): the device's permission state, kept in a file
// in the data folder. A request the person has not answered yet goes to Ask, the device's
// permission dialog; the answer is kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Unknown, Camera, Location }

    public enum PermissionStatus { Denied, Disabled, Granted, Restricted, Unknown }
}

namespace Plugin.Permissions
{
    public abstract class BasePermission
    {
        protected BasePermission(Permission permission)
        {
            Permission = permission;
        }

        public Permission Permission { get; }
    }

    public class CameraPermission : BasePermission
    {
        public CameraPermission() : base(Permission.Camera) { }
    }

    public class LocationPermission : BasePermission
    {
        public LocationPermission() : base(Permission.Location) { }
    }

    public class CrossPermissions
    {
        public static CrossPermissions Current { get; } = new CrossPermissions();

        private readonly object _lock = new object();

        private static string FilePath => Xamarin.Essentials.SecureStorage.DataFile("permissions.json");

        /// <summary>The device's permission dialog; without one, a request is refused.</summary>
        public Func<Permission, Task<bool>> Ask { get; set; }

        public void SetStatus(Permission permission, PermissionStatus status)
        {
            lock (_lock)
            {
                var values = Xamarin.Essentials.SecureStorage.Read(FilePath);
                values[permission.ToString()] = status.ToString();
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
            }
        }

        public PermissionStatus GetStatus(Permission permission)
        {
            lock (_lock)
                return Xamarin.Essentials.SecureStorage.Read(FilePath).TryGetValue(permission.ToString(), out var s)
                    ? (PermissionStatus)Enum.Parse(typeof(PermissionStatus), s) : PermissionStatus.Unknown;
        }

        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new()
        {
            return Task.FromResult(GetStatus(new T().Permission));
        }

        public async Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new()
        {
            var permission = new T().Permission;
            var status = GetStatus(permission);
            if (status != PermissionStatus.Unknown)
                return status;
            var granted = Ask != null && await Ask(permission);
            status = granted ? PermissionStatus.Granted : PermissionStatus.Denied;
            SetStatus(permission, status);
            return status;
        }

        /// <summary>A phone explains a permission again once the person has refused it.</summary>
        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
        {
            return Task.FromResult(GetStatus(permission) == PermissionStatus.Denied);
        }
    }
}
