// Stand-in for the maker's Obrotro.GroupPolicy.DataModel library (Templates part): TemplateManager,
// the built-in templates (a data file embedded in the stubs assembly) plus the template files (*.gpf)
// of the template folder. The file formats and the folder are described in the README
// ("Template files").
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Obrotro.GroupPolicy.DataModel.Templates
{
    /// <summary>The built-in templates and those of the template folder.</summary>
    public class TemplateManager
    {
        internal const string BuiltInResource = "Obrotro.GroupPolicy.DataModel.Templates.BuiltInTemplates.xml";
        internal const string Extension = ".gpf";

        private static string _templateFolder;

        private readonly List<GpfTemplate> _templates = new List<GpfTemplate>();
        private readonly List<string> _removedFiles = new List<string>();

        private TemplateManager()
        {
        }

        /// <summary>
        /// Gets or sets the folder of the template files. Unless set, it is the appSettings entry
        /// "TemplateFolder" (environment variables expanded), else %LOCALAPPDATA%\Obrotro\GroupPolicy\Templates.
        /// Setting null goes back to that default.
        /// </summary>
        public static string TemplateFolder
        {
            get
            {
                if (!string.IsNullOrEmpty(_templateFolder))
                {
                    return _templateFolder;
                }

                var configured = ConfigurationManager.AppSettings["TemplateFolder"];
                if (!string.IsNullOrWhiteSpace(configured))
                {
                    return Environment.ExpandEnvironmentVariables(configured.Trim());
                }

                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obrotro", "GroupPolicy", "Templates");
            }

            set => _templateFolder = value;
        }

        /// <summary>Gets the templates: the built-in ones first, then those of the folder by name.</summary>
        public IEnumerable<GpfTemplate> Templates => _templates.ToList();

        /// <summary>Loads the built-in templates and every template file of the folder
        /// (a file that can't be read is left out, with a trace warning).</summary>
        public static TemplateManager LoadTemplates()
        {
            var manager = new TemplateManager();
            manager._templates.AddRange(ReadBuiltIns());

            var folder = TemplateFolder;
            if (Directory.Exists(folder))
            {
                var fromFiles = new List<GpfTemplate>();
                foreach (var path in Directory.GetFiles(folder, "*" + Extension))
                {
                    try
                    {
                        var template = ReadFile(path);
                        template.FilePath = Path.GetFullPath(path);
                        template.IsChanged = false;
                        fromFiles.Add(template);
                    }
                    catch (Exception ex) when (ex is InvalidDataException || ex is IOException || ex is UnauthorizedAccessException)
                    {
                        Trace.TraceWarning("Template file '{0}' left out: {1}", path, ex.Message);
                    }
                }

                manager._templates.AddRange(fromFiles.OrderBy(t => t.LocalizedName, StringComparer.CurrentCultureIgnoreCase));
            }

            return manager;
        }

        /// <summary>Adds a template (written by Save). A user template of the same Name is replaced.</summary>
        /// <exception cref="InvalidOperationException">The template is built in, or has the name of a built-in one.</exception>
        public void Add(GpfTemplate template)
        {
            if (template.IsBuiltIn)
            {
                throw new InvalidOperationException($"Template '{template.LocalizedName}' is built in and can't be added.");
            }

            if (_templates.Any(t => t.IsBuiltIn && (SameName(t.Name, template.Name) || SameName(t.LocalizedName, template.LocalizedName))))
            {
                throw new InvalidOperationException($"A built-in template is named '{template.LocalizedName}'.");
            }

            foreach (var existing in _templates.Where(t => !t.IsBuiltIn && t != template && SameName(t.Name, template.Name)).ToList())
            {
                _templates.Remove(existing);
                if (existing.FilePath != null && !SamePath(existing.FilePath, template.FilePath))
                {
                    _removedFiles.Add(existing.FilePath);
                }
            }

            if (!_templates.Contains(template))
            {
                _templates.Add(template);
            }

            template.IsChanged = true;
        }

        /// <summary>Removes a template (its file is deleted by Save).</summary>
        /// <exception cref="InvalidOperationException">The template is built in.</exception>
        public void Remove(GpfTemplate template)
        {
            var found = _templates.Contains(template)
                ? template
                : _templates.FirstOrDefault(t => SameName(t.Name, template.Name) && t.IsBuiltIn == template.IsBuiltIn);
            if (found == null)
            {
                return;
            }

            if (found.IsBuiltIn)
            {
                throw new InvalidOperationException($"Template '{found.LocalizedName}' is built in and can't be removed.");
            }

            _templates.Remove(found);
            if (found.FilePath != null)
            {
                _removedFiles.Add(found.FilePath);
                found.FilePath = null;
            }
        }

        /// <summary>Writes the added and changed templates into the folder and deletes the files of removed ones.</summary>
        public void Save()
        {
            foreach (var path in _removedFiles)
            {
                if (!_templates.Any(t => SamePath(t.FilePath, path)) && File.Exists(path))
                {
                    File.Delete(path);
                }
            }

            _removedFiles.Clear();
            foreach (var template in _templates.Where(t => !t.IsBuiltIn && (t.IsChanged || t.FilePath == null)))
            {
                WriteToFolder(template);
            }
        }

        /// <summary>Reads a template file.</summary>
        /// <exception cref="InvalidDataException">The file is not a template file.</exception>
        public static GpfTemplate ReadFile(string path)
        {
            XDocument document;
            try
            {
                document = XDocument.Load(path);
            }
            catch (XmlException ex)
            {
                throw new InvalidDataException($"'{path}' is not a template file: {ex.Message}", ex);
            }

            if (document.Root == null || document.Root.Name.LocalName != "template")
            {
                throw new InvalidDataException($"'{path}' is not a template file: it has no <template> root element.");
            }

            return ReadTemplate(document.Root, path);
        }

        /// <summary>Writes a template file (overwriting it).</summary>
        public static void WriteFile(GpfTemplate template, string path)
        {
            var element = new XElement("template",
                new XAttribute("name", template.LocalizedName ?? string.Empty),
                new XElement("description", template.Description ?? string.Empty),
                template.Settings.Select(s => new XElement("setting", new XAttribute("name", s.Key), s.Value ?? string.Empty)));
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (var writer = XmlWriter.Create(path, settings))
            {
                new XDocument(element).Save(writer);
            }
        }

        /// <summary>Writes a template into the template folder as Name.gpf (a renamed template moves to its new file).</summary>
        internal static void WriteToFolder(GpfTemplate template)
        {
            var folder = TemplateFolder;
            Directory.CreateDirectory(folder);
            var path = Path.GetFullPath(Path.Combine(folder, GpfTemplate.ToFileName(template.LocalizedName) + Extension));
            WriteFile(template, path);
            if (template.FilePath != null && !SamePath(template.FilePath, path) && File.Exists(template.FilePath))
            {
                File.Delete(template.FilePath);
            }

            template.FilePath = path;
            template.IsChanged = false;
        }

        private static IEnumerable<GpfTemplate> ReadBuiltIns()
        {
            using (var stream = typeof(TemplateManager).Assembly.GetManifestResourceStream(BuiltInResource))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException($"The built-in template resource '{BuiltInResource}' is missing.");
                }

                var root = XDocument.Load(stream).Root;
                return root.Elements("template").Select(e =>
                {
                    var template = ReadTemplate(e, BuiltInResource);
                    template.IsBuiltIn = true;
                    return template;
                }).ToList();
            }
        }

        private static GpfTemplate ReadTemplate(XElement element, string source)
        {
            var name = (string)element.Attribute("name");
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new InvalidDataException($"A template of '{source}' has no name.");
            }

            var template = new GpfTemplate(name) { Description = (string)element.Element("description") ?? string.Empty };
            foreach (var setting in element.Elements("setting"))
            {
                var settingName = (string)setting.Attribute("name");
                if (string.IsNullOrEmpty(settingName))
                {
                    throw new InvalidDataException($"A setting of template '{name}' ({source}) has no name.");
                }

                template.Settings[settingName] = setting.Value;
            }

            return template;
        }

        private static bool SameName(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private static bool SamePath(string a, string b) =>
            a != null && b != null && string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
    }
}
