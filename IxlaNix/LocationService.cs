/*
 * Reads the device's current position and reports the outcome in a PositionInfo instead of
 * throwing. It first checks the location permission and reads the position only when that
 * permission is granted.
 */
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Threading.Tasks;

namespace IxlaNix
{
    /// <summary>
    /// Contains the position information.
    /// </summary>
    public class PositionInfo
    {
        public Position Position { get; set; }
        public string Message { get; set; }
        public bool IsException { get; set; }
        public Exception Exception { get; set; }
        public bool Success { get; set; }
    }

    /// <summary>
    /// Get the location of the device
    /// </summary>
    public class LocationService
    {
        /// <summary>
        /// Get the Devices current location
        /// </summary>
        /// <returns>Position Info object</returns>
        public async Task<PositionInfo> GetLocation()
        {
            var info = new PositionInfo();

            try
            {
                // Only checks the permission and never requests it, so any status other than
                // Granted goes to the "Location Denied" branch.
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();

                if (status == PermissionStatus.Granted)
                {
                    // Waits up to ten seconds for a fix, with no cancellation token and no heading
                    // requested.
                    info.Position = await CrossGeolocator.Current.GetPositionAsync(TimeSpan.FromSeconds(10), null, false);
                    // Success is set only here. A denied permission leaves it false with a
                    // message, and an exception leaves it false with IsException set.
                    info.Success = true;
                }
                else
                {
                    info.Message = "Location Denied";
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes into Message, while the
                // exception object is kept in Exception.
                info.Message = ex.ToString();
                info.IsException = true;
                info.Exception = ex;
            }

            return info;
        }
    }
}
