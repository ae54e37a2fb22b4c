// Stand-in for the maker's Obrotro.Console.CommonControls library: [DataTemplated] views and the
// resource dictionary that holds one DataTemplate per such view, keyed by its view-model type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Obrotro.Console.CommonControls
{
    /// <summary>Marks a view (a FrameworkElement) as the template of the given view-model type.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DataTemplatedAttribute : Attribute
    {
        public DataTemplatedAttribute(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; }
    }

    /// <summary>
    /// Builds a DataTemplate for each [DataTemplated] view of an assembly into <see cref="Instance"/>,
    /// and merges Instance into the application's resources when there is an application.
    /// </summary>
    public static class AutoDataTemplateResourceDictionary
    {
        private static readonly object SyncRoot = new object();
        private static readonly HashSet<Assembly> LoadedAssemblies = new HashSet<Assembly>();
        private static System.Windows.ResourceDictionary _instance;

        /// <summary>The templates loaded so far (the stand-in library's own views are always in it).</summary>
        public static System.Windows.ResourceDictionary Instance
        {
            get
            {
                lock (SyncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new System.Windows.ResourceDictionary();
                        AddTemplates(typeof(AutoDataTemplateResourceDictionary).Assembly);
                    }
                    return _instance;
                }
            }
        }

        public static void LoadAutoDataTemplates(Assembly assembly)
        {
            var dictionary = Instance;
            lock (SyncRoot)
            {
                AddTemplates(assembly);
            }

            var application = System.Windows.Application.Current;
            if (application != null && !application.Resources.MergedDictionaries.Contains(dictionary))
            {
                application.Resources.MergedDictionaries.Add(dictionary);
            }
        }

        /// <summary>The view types of the assembly, with the view-model type each one shows.</summary>
        public static IEnumerable<KeyValuePair<Type, Type>> FindDataTemplatedViews(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            foreach (var viewType in types)
            {
                var attribute = viewType.GetCustomAttribute<DataTemplatedAttribute>(false);
                if (attribute?.ViewModelType != null && !viewType.IsAbstract)
                {
                    yield return new KeyValuePair<Type, Type>(viewType, attribute.ViewModelType);
                }
            }
        }

        private static void AddTemplates(Assembly assembly)
        {
            if (!LoadedAssemblies.Add(assembly))
            {
                return;
            }

            foreach (var pair in FindDataTemplatedViews(assembly))
            {
                var key = new System.Windows.DataTemplateKey(pair.Value);
                var template = new System.Windows.DataTemplate(pair.Value)
                {
                    VisualTree = new System.Windows.FrameworkElementFactory(pair.Key)
                };
                template.Seal();
                _instance[key] = template;
            }
        }
    }
}
