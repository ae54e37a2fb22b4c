// Stand-in for the maker's Obrotro.GroupPolicy.Utilities library: VersionToken, a set of product
// versions parsed from a plain text, and the small product catalogue it refers to. The token text
// format and the known products are described in the README ("Version tokens").
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.GroupPolicy.Utilities
{
    /// <summary>A set of product versions (format: see the README).</summary>
    public class VersionToken
    {
        private readonly List<string> _products;      // covered product codes, catalogue order
        private readonly HashSet<string> _versions;   // selected "CODE:version" keys

        internal VersionToken(IEnumerable<string> products, IEnumerable<string> versionKeys)
        {
            var productSet = new HashSet<string>(products, StringComparer.OrdinalIgnoreCase);
            _products = VersionCatalogue.Products.Where(p => productSet.Contains(p.Code)).Select(p => p.Code).ToList();
            _versions = new HashSet<string>(
                versionKeys.Where(k => productSet.Contains(VersionCatalogue.ProductOf(k))),
                StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Gets the codes of the covered products.</summary>
        internal IReadOnlyList<string> Products => _products;

        /// <summary>Tells whether the version key ("CODE:version") is selected.</summary>
        internal bool Contains(string versionKey) => _versions.Contains(versionKey);

        /// <summary>Tells whether this token and <paramref name="versions"/> have a version in common.
        /// A missing token (null) stands for every version.</summary>
        public bool Match(VersionToken versions)
        {
            if (versions == null)
            {
                return _versions.Count > 0;
            }

            return _versions.Overlaps(versions._versions);
        }

        public override bool Equals(object obj) =>
            obj is VersionToken other && _products.SequenceEqual(other._products, StringComparer.OrdinalIgnoreCase) && _versions.SetEquals(other._versions);

        public override int GetHashCode() => _versions.Count;

        /// <summary>Parses a token text (format: see the README).</summary>
        internal static VersionToken Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return new VersionToken(
                    VersionCatalogue.Products.Select(p => p.Code),
                    VersionCatalogue.Products.SelectMany(p => p.Versions.Select(v => VersionCatalogue.Key(p.Code, v))));
            }

            List<string> products = null;
            List<string> selected = null;
            foreach (var rawClause in text.Split(';'))
            {
                var clause = rawClause.Trim();
                if (clause.Length == 0)
                {
                    continue;
                }

                var eq = clause.IndexOf('=');
                if (eq < 0)
                {
                    throw new FormatException($"Version token '{text}': clause '{clause}' has no '='.");
                }

                var key = clause.Substring(0, eq).Trim();
                var items = clause.Substring(eq + 1).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
                if (key.Equals("P", StringComparison.OrdinalIgnoreCase))
                {
                    products = products ?? new List<string>();
                    foreach (var code in items)
                    {
                        products.Add(FindProduct(text, code).Code);
                    }
                }
                else if (key.Equals("S", StringComparison.OrdinalIgnoreCase))
                {
                    selected = selected ?? new List<string>();
                    foreach (var selector in items)
                    {
                        selected.AddRange(ExpandSelector(text, selector));
                    }
                }
                else
                {
                    throw new FormatException($"Version token '{text}': unknown clause '{key}' (expected P or S).");
                }
            }

            if (products == null && selected == null)
            {
                throw new FormatException($"Version token '{text}' has neither a P= nor an S= clause.");
            }

            if (products == null)
            {
                products = selected.Select(VersionCatalogue.ProductOf).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            }

            if (selected == null)
            {
                selected = products.SelectMany(c => VersionCatalogue.Find(c).Versions.Select(v => VersionCatalogue.Key(c, v))).ToList();
            }

            return new VersionToken(products, selected);
        }

        private static IEnumerable<string> ExpandSelector(string text, string selector)
        {
            var colon = selector.IndexOf(':');
            if (colon < 0)
            {
                var whole = FindProduct(text, selector);
                return whole.Versions.Select(v => VersionCatalogue.Key(whole.Code, v));
            }

            var product = FindProduct(text, selector.Substring(0, colon).Trim());
            var version = selector.Substring(colon + 1).Trim();
            var andLater = version.EndsWith("+", StringComparison.Ordinal);
            if (andLater)
            {
                version = version.Substring(0, version.Length - 1).Trim();
            }

            var index = product.Versions.FindIndex(v => string.Equals(v, version, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                throw new FormatException($"Version token '{text}': product {product.Code} has no version '{version}'.");
            }

            var chosen = andLater ? product.Versions.Skip(index) : product.Versions.Skip(index).Take(1);
            return chosen.Select(v => VersionCatalogue.Key(product.Code, v)).ToList();
        }

        private static VersionCatalogue.Product FindProduct(string text, string code)
        {
            return VersionCatalogue.Find(code)
                   ?? throw new FormatException($"Version token '{text}': unknown product '{code}'.");
        }
    }

    /// <summary>The products and versions the tokens can name.</summary>
    internal static class VersionCatalogue
    {
        internal sealed class Product
        {
            public Product(string code, string displayName, params string[] versions)
            {
                Code = code;
                DisplayName = displayName;
                Versions = versions.ToList();
            }

            public string Code { get; }

            public string DisplayName { get; }

            public List<string> Versions { get; }
        }

        public static readonly IReadOnlyList<Product> Products = new[]
        {
            new Product("XD", "Desktop Delivery", "5.0", "5.5", "5.6", "7.0"),
            new Product("XA", "App Delivery", "6.5", "7.0")
        };

        public static Product Find(string code) =>
            Products.FirstOrDefault(p => string.Equals(p.Code, code, StringComparison.OrdinalIgnoreCase));

        public static string Key(string code, string version) => code + ":" + version;

        public static string ProductOf(string key) => key.Substring(0, key.IndexOf(':'));
    }
}
