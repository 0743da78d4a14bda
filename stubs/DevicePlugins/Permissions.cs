// Stand-in for Plugin.Permissions (not served here): the device's permission state. A request the
// person has not answered yet goes to Ask, the device's permission dialog; the answer is kept.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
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

        private readonly Dictionary<Permission, PermissionStatus> _status = new Dictionary<Permission, PermissionStatus>();

        /// <summary>The device's permission dialog; without one, a request is refused.</summary>
        public Func<Permission, Task<bool>> Ask { get; set; }

        public void SetStatus(Permission permission, PermissionStatus status)
        {
            lock (_status) _status[permission] = status;
        }

        public PermissionStatus GetStatus(Permission permission)
        {
            lock (_status) return _status.TryGetValue(permission, out var s) ? s : PermissionStatus.Unknown;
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
