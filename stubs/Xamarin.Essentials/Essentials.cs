// Stand-in for Xamarin.Essentials on the stand-in Android device: its display, the camera
// permission, the app version, the platform, and a system browser that records what it opens.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
        {
        }

        /// <summary>
        /// Pending permission requests are never completed from here, unlike Xamarin.Essentials,
        /// which finishes them in this callback; RequestAsync in this stub grants at once instead.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted,
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
            public abstract string AndroidPermission { get; }
        }

        public class Camera : BasePermission
        {
            public override string AndroidPermission => "android.permission.CAMERA";
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return Task.FromResult(Status(new TPermission().AndroidPermission));
        }

        /// <summary>The person grants the system prompt.</summary>
        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            var permission = new TPermission().AndroidPermission;
            Android.App.Application.GrantedPermissions.Add(permission);
            return Task.FromResult(Status(permission));
        }

        static PermissionStatus Status(string permission)
        {
            return Android.App.Application.GrantedPermissions.Contains(permission) ? PermissionStatus.Granted : PermissionStatus.Denied;
        }
    }

    public static class VersionTracking
    {
        /// <summary>
        /// A fixed value in this stub, while Xamarin.Essentials reads the installed app's package
        /// version.
        /// </summary>
        public static string CurrentVersion => "1.0";
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string _name;

        DevicePlatform(string name) { _name = name; }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => _name == other._name;

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => _name?.GetHashCode() ?? 0;

        public override string ToString() => _name;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string VersionString => "13";
    }

    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape,
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
        }

        /// <summary>In pixels, as the device reports it for its current orientation.</summary>
        public double Width { get; }

        public double Height { get; }

        public double Density { get; }

        public DisplayOrientation Orientation { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>The stand-in device's display: a 1080x2340 phone held upright unless a run sets another.</summary>
        public static DisplayInfo MainDisplayInfo { get; set; } = new DisplayInfo(1080, 2340, 2.75, DisplayOrientation.Portrait);
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External,
    }

    public static class Browser
    {
        /// <summary>Every address the system browser was asked to open, newest last.</summary>
        public static List<string> Opened { get; } = new List<string>();

        /// <summary>
        /// The launch mode is ignored and no browser starts in this stub, unlike
        /// Xamarin.Essentials, which opens the address in a browser.
        /// </summary>
        public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            lock (Opened) Opened.Add(uri);
            Console.WriteLine("[browser] " + uri);
            return Task.FromResult(true);
        }
    }
}
