// Stand-in for the Android host: toasts, views, graphics and runtime attributes the app names.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast
    {
        readonly string _text;

        Toast(string text) { _text = text; }

        /// <summary>Every toast shown, newest last.</summary>
        public static List<string> Shown { get; } = new List<string>();

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            lock (Shown) Shown.Add(_text);
            Console.WriteLine("[toast] " + _text);
        }
    }
}

namespace Android.Views
{
    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2,
    }

    public class View
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }

        public LayerType LayerType { get; private set; }

        public void SetLayerType(LayerType layerType, Android.Graphics.Paint paint) => LayerType = layerType;
    }
}

namespace Android.Graphics
{
    public class Paint
    {
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        /// <summary>The ids are final at build time here; nothing to update.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}
