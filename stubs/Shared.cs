// Stand-in for the game server's API, not the server: the shared types that the mod calls, and the
// namespaces that its using lines name, written from what src/ calls.
namespace Eco.Core.Controller { }
namespace Eco.Core.Systems { }
namespace Eco.Core.Utils { }
namespace Eco.Shared { }
namespace Eco.Shared.View { }

namespace Eco.Shared.Localization
{
    public struct LocString
    {
        private readonly string text;

        public LocString(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return this.text ?? string.Empty;
        }
    }

    public static class Localizer
    {
        public static LocString DoStr(string text)
        {
            return new LocString(text);
        }
    }
}

namespace Eco.Shared.Math
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float X { get { return this.x; } }
        public float Z { get { return this.z; } }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return System.MathF.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public override string ToString()
        {
            return $"({this.x}, {this.y}, {this.z})";
        }
    }

    public record struct Vector3i(int X, int Y, int Z);

    /// <summary>
    /// An object's facing, kept as its right-hand axis, which is all the mod reads of a rotation.
    /// </summary>
    public struct Quaternion
    {
        public Quaternion(Vector3 right)
        {
            this.Right = right;
        }

        public Vector3 Right { get; }
    }
}

namespace Eco.Shared.Serialization
{
    using System;

    /// <summary>
    /// Marks what the server saves; the stand-in saves nothing.
    /// </summary>
    public class SerializedAttribute : Attribute { }
}

namespace Eco.Shared.Services
{
    public enum ChatCategory
    {
        Inspect
    }
}

namespace Eco.Shared.Utils
{
    using System.Collections.Generic;

    public static class DictionaryExtensions
    {
        public static T GetOr<T>(this IDictionary<string, object> dictionary, string key, T fallback)
        {
            return dictionary.TryGetValue(key, out var value) && value is T found ? found : fallback;
        }
    }
}
