// Stand-in for the maker's Obrotro.GroupPolicy.DataModel library: SettingDefinition, the catalogue
// of the policy settings, a data file embedded in the stubs assembly. Its format is described in
// the README ("Setting catalogue").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.DataModel
{
    /// <summary>The definition of a policy setting.</summary>
    public class SettingDefinition
    {
        internal const string CatalogueResource = "Obrotro.GroupPolicy.DataModel.SettingCatalogue.xml";

        private static readonly Lazy<IReadOnlyList<SettingDefinition>> Catalogue = new Lazy<IReadOnlyList<SettingDefinition>>(LoadCatalogue);

        private SettingDefinition()
        {
        }

        /// <summary>Gets every setting of the catalogue.</summary>
        public static IReadOnlyList<SettingDefinition> All => Catalogue.Value;

        /// <summary>Gets the key of the setting (policy documents, templates, host).</summary>
        public string Name { get; private set; }

        public string LocalizedName { get; private set; }

        public string Category { get; private set; }

        public string DefaultValue { get; private set; }

        public string Explanation { get; private set; }

        /// <summary>Gets the side of the policy the setting belongs to: Computer or User.</summary>
        public Phase Phase { get; private set; }

        public VersionToken SupportedVersions { get; private set; }

        private static IReadOnlyList<SettingDefinition> LoadCatalogue()
        {
            using (var stream = typeof(SettingDefinition).Assembly.GetManifestResourceStream(CatalogueResource))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException($"The setting catalogue resource '{CatalogueResource}' is missing from {typeof(SettingDefinition).Assembly.GetName().Name}.");
                }

                var root = XDocument.Load(stream).Root;
                return root.Elements("setting").Select(e => new SettingDefinition
                {
                    Name = Required(e, (string)e.Attribute("name"), "name"),
                    Phase = (Phase)Enum.Parse(typeof(Phase), Required(e, (string)e.Attribute("phase"), "phase"), true),
                    Category = Required(e, (string)e.Attribute("category"), "category"),
                    SupportedVersions = VersionTokenDecoder.CreateFromString((string)e.Attribute("versions")),
                    LocalizedName = Required(e, ((string)e.Element("displayName"))?.Trim(), "displayName"),
                    DefaultValue = ((string)e.Element("default"))?.Trim() ?? string.Empty,
                    Explanation = ((string)e.Element("explanation"))?.Trim() ?? string.Empty
                }).ToList();
            }
        }

        private static string Required(XElement element, string value, string what)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidDataException($"A setting of the catalogue has no {what}: {element}");
            }

            return value;
        }
    }
}
