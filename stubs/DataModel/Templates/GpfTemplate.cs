// Stand-in for the maker's Obrotro.GroupPolicy.DataModel library (Templates part): GpfTemplate, a
// policy template (named set of configured settings). Template files are plain XML with the
// extension .gpf (see TemplateManager.cs and the README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Obrotro.GroupPolicy.DataModel.Templates
{
    /// <summary>A policy template: a name, a description and configured settings.</summary>
    public class GpfTemplate
    {
        private GpfTemplate _original;

        /// <summary>Creates a new (user) template.</summary>
        public GpfTemplate(string localizedName)
        {
            LocalizedName = localizedName ?? string.Empty;
            Description = string.Empty;
        }

        /// <summary>Gets the file name of the template without extension (for a template not yet
        /// written: the name it will be written under, made from LocalizedName).</summary>
        public string Name => FilePath != null ? Path.GetFileNameWithoutExtension(FilePath) : ToFileName(LocalizedName);

        public string LocalizedName { get; set; }

        public string Description { get; set; }

        /// <summary>Gets whether the template is built in (read-only).</summary>
        public bool IsBuiltIn { get; internal set; }

        /// <summary>Gets the configured settings: setting name -> value.</summary>
        public IDictionary<string, string> Settings { get; } = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <summary>Gets or sets the file of the template folder this template was read from or written to.</summary>
        internal string FilePath { get; set; }

        /// <summary>Gets or sets whether the template changed since it was read or written.</summary>
        internal bool IsChanged { get; set; }

        /// <summary>Returns an editable copy; Commit() on the copy writes it back into this template.</summary>
        public GpfTemplate BeginEdit()
        {
            var copy = new GpfTemplate(LocalizedName) { Description = Description, _original = this };
            foreach (var setting in Settings)
            {
                copy.Settings[setting.Key] = setting.Value;
            }

            return copy;
        }

        /// <summary>
        /// Writes a copy made by BeginEdit back into its template; when that template lives in the
        /// template folder its file is rewritten at once.
        /// </summary>
        /// <exception cref="InvalidOperationException">This is not a copy, or the template is built in.</exception>
        public void Commit()
        {
            if (_original == null)
            {
                throw new InvalidOperationException($"Template '{LocalizedName}' is not a copy made by BeginEdit.");
            }

            if (_original.IsBuiltIn)
            {
                throw new InvalidOperationException($"Template '{_original.LocalizedName}' is built in and can't be changed.");
            }

            _original.LocalizedName = LocalizedName;
            _original.Description = Description;
            _original.Settings.Clear();
            foreach (var setting in Settings)
            {
                _original.Settings[setting.Key] = setting.Value;
            }

            _original.IsChanged = true;
            if (_original.FilePath != null)
            {
                TemplateManager.WriteToFolder(_original);
            }
        }

        /// <summary>Makes a file name (without extension) from a template name.</summary>
        internal static string ToFileName(string localizedName)
        {
            var invalid = new HashSet<char>(Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }));
            var name = new string((localizedName ?? string.Empty).Select(c => invalid.Contains(c) || char.IsControl(c) ? '_' : c).ToArray()).Trim().TrimEnd('.');
            return name.Length == 0 ? "Template" : name;
        }
    }
}
