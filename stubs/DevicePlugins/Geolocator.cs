// Stand-in for Plugin.Geolocator (not served here): the position the device's GPS reports, set
// by the host; with none, or with location not granted, the fix fails as a phone's would.
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTimeOffset Timestamp { get; set; }
    }
}

namespace Plugin.Geolocator
{
    public class CrossGeolocator
    {
        public static CrossGeolocator Current { get; } = new CrossGeolocator();

        /// <summary>Where the device is; null when it has no fix.</summary>
        public Position DevicePosition { get; set; }

        public async Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
        {
            if (CrossPermissions.Current.GetStatus(Permission.Location) != PermissionStatus.Granted)
                throw new UnauthorizedAccessException("Location permission is not granted");
            var fix = DevicePosition;
            if (fix == null)
            {
                await Task.Delay(timeout ?? TimeSpan.FromSeconds(10), token ?? CancellationToken.None);
                throw new TimeoutException("No position fix");
            }
            return new Position { Latitude = fix.Latitude, Longitude = fix.Longitude, Timestamp = DateTimeOffset.Now };
        }
    }
}
