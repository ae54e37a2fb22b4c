// Stand-in for the maker's Obrotro.Console.Common library, IconConverter part: enum fields name
// an icon file with [EmbeddedResource("x.ico")], and GetEmbeddedResource() opens the manifest
// resource of the enum's assembly whose name ends with "." + that file name.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Obrotro.Console.Common.IconConverter
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EmbeddedResourceAttribute : Attribute
    {
        public EmbeddedResourceAttribute(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }

    /// <summary>An embedded resource found for an enum value.</summary>
    public class EmbeddedResource
    {
        internal EmbeddedResource(Assembly assembly, string resourceName)
        {
            Assembly = assembly;
            ResourceName = resourceName;
        }

        public Assembly Assembly { get; }

        /// <summary>The full manifest resource name.</summary>
        public string ResourceName { get; }

        /// <summary>A new stream over the resource's bytes on each call.</summary>
        public Stream ResourceStream => Assembly.GetManifestResourceStream(ResourceName);
    }

    public static class EmbeddedResourceExtensions
    {
        public static EmbeddedResource GetEmbeddedResource(this Enum value)
        {
            var enumType = value.GetType();
            var field = enumType.GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            var attribute = field?.GetCustomAttribute<EmbeddedResourceAttribute>();
            if (attribute == null || string.IsNullOrEmpty(attribute.FileName))
            {
                throw new ArgumentException($"{enumType.Name}.{value} has no [EmbeddedResource] attribute.", nameof(value));
            }

            var assembly = enumType.Assembly;
            var suffix = "." + attribute.FileName;
            var name = assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)
                                     || string.Equals(n, attribute.FileName, StringComparison.OrdinalIgnoreCase));
            if (name == null)
            {
                throw new FileNotFoundException(
                    $"No embedded resource named '*{suffix}' in assembly {assembly.GetName().Name}.", attribute.FileName);
            }

            return new EmbeddedResource(assembly, name);
        }
    }
}
