// Stand-in for the maker's Obrotro.GroupPolicy.DataModel library: Scope (the policy document of one
// scope, read from and written back to its stream) and FilterSet (one policy of a scope). The
// document format is described in the README ("Policy document of a scope").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.DataModel
{
    /// <summary>One policy of a scope: its filters and configured settings.</summary>
    public class FilterSet
    {
        public FilterSet(string name)
        {
            Name = name;
            Enabled = true;
            Description = string.Empty;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; }

        /// <summary>Gets or sets the priority inside its own scope, 1 = highest.</summary>
        public int Priority { get; set; }

        /// <summary>Gets or sets the priority across both scopes, 1 = highest.</summary>
        public int MergedPriority { get; set; }

        /// <summary>Gets the configured settings: setting name -> value.</summary>
        public IDictionary<string, string> Settings { get; } = new Dictionary<string, string>(StringComparer.Ordinal);

        public IList<FilterNode> Filters { get; } = new List<FilterNode>();
    }

    /// <summary>The policy document of one scope (machine or account).</summary>
    public class Scope
    {
        private readonly StreamLocation _location;

        /// <summary>Reads the document in the stream of <paramref name="location"/>.</summary>
        /// <exception cref="InvalidDataException">The document is not a valid policy document.</exception>
        public Scope(StreamLocation location, Phase phase, bool readOnly)
        {
            _location = location;
            Phase = phase;
            FilterSets = new List<FilterSet>();
            Read();
        }

        public Phase Phase { get; }

        /// <summary>Gets the policies of the scope; add and remove directly, then Save.</summary>
        public IList<FilterSet> FilterSets { get; }

        /// <summary>Writes the document back into the stream (truncates, writes, rewinds).</summary>
        public void Save()
        {
            var stream = _location.Stream ?? throw new InvalidOperationException($"The {Phase} scope has no stream to write to.");
            var document = new XDocument(new XElement("scope",
                new XAttribute("phase", Phase.ToString()),
                FilterSets.Select(WriteFilterSet)));

            stream.SetLength(0);
            stream.Position = 0;
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                document.Save(writer);
            }

            stream.Flush();
            stream.Position = 0;
        }

        private void Read()
        {
            var stream = _location.Stream;
            if (stream == null || (stream.CanSeek && stream.Length == 0))
            {
                return;
            }

            if (stream.CanSeek)
            {
                stream.Position = 0;
            }

            XDocument document;
            try
            {
                using (var reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false, IgnoreWhitespace = true }))
                {
                    document = XDocument.Load(reader);
                }
            }
            catch (XmlException ex)
            {
                throw new InvalidDataException($"The policy document of the {Phase} scope is not well-formed XML: {ex.Message}", ex);
            }
            finally
            {
                if (stream.CanSeek)
                {
                    stream.Position = 0;
                }
            }

            var root = document.Root;
            if (root == null || root.Name.LocalName != "scope")
            {
                throw new InvalidDataException($"The policy document of the {Phase} scope has no <scope> root element.");
            }

            foreach (var element in root.Elements("filterSet"))
            {
                FilterSets.Add(ReadFilterSet(element));
            }
        }

        private FilterSet ReadFilterSet(XElement element)
        {
            var name = (string)element.Attribute("name");
            if (string.IsNullOrEmpty(name))
            {
                throw new InvalidDataException($"A filterSet of the {Phase} scope has no name.");
            }

            var set = new FilterSet(name)
            {
                Description = (string)element.Element("description") ?? string.Empty,
                Enabled = ReadBool(element, "enabled", true),
                Priority = ReadInt(element, "priority"),
                MergedPriority = ReadInt(element, "mergedPriority")
            };

            foreach (var setting in element.Elements("setting"))
            {
                var settingName = (string)setting.Attribute("name");
                if (string.IsNullOrEmpty(settingName))
                {
                    throw new InvalidDataException($"A setting of policy '{name}' ({Phase} scope) has no name.");
                }

                set.Settings[settingName] = setting.Value;
            }

            foreach (var filter in element.Elements("filter"))
            {
                set.Filters.Add(ReadFilter(name, filter));
            }

            return set;
        }

        private FilterNode ReadFilter(string setName, XElement element)
        {
            var type = (string)element.Attribute("type");
            var definition = FilterDefinition.Find(type)
                             ?? throw new InvalidDataException($"Policy '{setName}' ({Phase} scope) has a filter of unknown type '{type}'.");
            var bag = new PlainPropertyBag();
            foreach (var value in element.Elements("value"))
            {
                var valueName = (string)value.Attribute("name");
                if (!string.IsNullOrEmpty(valueName))
                {
                    bag[valueName] = value.Value;
                }
            }

            bag[BagBasedFilter.NameKey] = (string)element.Attribute("name") ?? string.Empty;
            bag[BagBasedFilter.ModeKey] = (string)element.Attribute("mode") ?? Mode.Allow.ToString();
            bag[BagBasedFilter.EnabledKey] = ReadBool(element, "enabled", true) ? "true" : "false";
            return new FilterNode(definition, definition.CreateFilter(bag));
        }

        private static XElement WriteFilterSet(FilterSet set)
        {
            return new XElement("filterSet",
                new XAttribute("name", set.Name ?? string.Empty),
                new XAttribute("enabled", set.Enabled ? "true" : "false"),
                new XAttribute("priority", set.Priority.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("mergedPriority", set.MergedPriority.ToString(CultureInfo.InvariantCulture)),
                new XElement("description", set.Description ?? string.Empty),
                set.Settings.Select(s => new XElement("setting", new XAttribute("name", s.Key), s.Value ?? string.Empty)),
                set.Filters.Select(WriteFilter));
        }

        private static XElement WriteFilter(FilterNode node)
        {
            if (!(node.Filter is BagBasedFilter filter))
            {
                throw new InvalidOperationException($"A filter of class {node.Filter.GetType().Name} can't be written to a policy document.");
            }

            return new XElement("filter",
                new XAttribute("type", node.Definition.Name),
                new XAttribute("name", filter.Name),
                new XAttribute("mode", filter.Mode.ToString()),
                new XAttribute("enabled", filter.Enabled ? "true" : "false"),
                filter.Bag
                    .Where(p => p.Key != BagBasedFilter.NameKey && p.Key != BagBasedFilter.ModeKey && p.Key != BagBasedFilter.EnabledKey)
                    .OrderBy(p => p.Key, StringComparer.Ordinal)
                    .Select(p => new XElement("value", new XAttribute("name", p.Key), p.Value)));
        }

        private bool ReadBool(XElement element, string attribute, bool defaultValue)
        {
            var text = (string)element.Attribute(attribute);
            if (text == null)
            {
                return defaultValue;
            }

            if (bool.TryParse(text.Trim(), out var value))
            {
                return value;
            }

            throw new InvalidDataException($"The {Phase} scope document has '{text}' in {attribute}, which is not true or false.");
        }

        private int ReadInt(XElement element, string attribute)
        {
            var text = (string)element.Attribute(attribute);
            if (text == null)
            {
                return 0;
            }

            if (int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value))
            {
                return value;
            }

            throw new InvalidDataException($"The {Phase} scope document has '{text}' in {attribute}, which is not a number.");
        }
    }
}
