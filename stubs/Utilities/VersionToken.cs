// Stand-in for the maker's Obrotro.GroupPolicy.Utilities library: VersionToken, a set of product
// versions parsed from a plain text (format below), and the small product catalogue it refers to.
//
// Token text format (blanks around the parts are ignored, codes compare case-insensitively):
//   token     := clause (';' clause)*
//   clause    := 'P=' products         the products the token covers, e.g. "P=XD" or "P=XD,XA"
//              | 'S=' selectors        the versions selected among them; "S=" alone selects none
//   products  := code (',' code)*
//   selectors := selector (',' selector)*
//   selector  := code                  every version of the product
//              | code ':' version      that one version, e.g. "XD:5.5"
//              | code ':' version '+'  that version and every later one, e.g. "XD:5.6+"
// The token stands for the selected versions of the covered products. Without 'S=' every version
// of the covered products is selected; without 'P=' the products named by the selectors are
// covered. An empty or missing text stands for every version of every known product.
// Examples: "P=XD;S=XD" (every Desktop Delivery version), "P=XD;S=XD:7.0+", "P=XD,XA;S=XD:5.6,XA".
// Unknown product codes or versions and malformed clauses raise a FormatException.
//
// Known products (code, display name, versions oldest first):
//   XD  Desktop Delivery  5.0, 5.5, 5.6, 7.0
//   XA  App Delivery      6.5, 7.0
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.GroupPolicy.Utilities
{
    /// <summary>A set of product versions (see the format at the top of this file).</summary>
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

        /// <summary>Gets the selected version keys in catalogue order.</summary>
        internal IEnumerable<string> VersionKeys =>
            VersionCatalogue.Products.SelectMany(p => p.Versions.Select(v => VersionCatalogue.Key(p.Code, v))).Where(_versions.Contains);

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

        /// <summary>The canonical text of the token; parsing it gives an equal token.</summary>
        public override string ToString()
        {
            var selectors = new List<string>();
            foreach (var code in _products)
            {
                var product = VersionCatalogue.Find(code);
                var selected = product.Versions.Where(v => _versions.Contains(VersionCatalogue.Key(code, v))).ToList();
                if (selected.Count == product.Versions.Count)
                {
                    selectors.Add(code);
                }
                else
                {
                    selectors.AddRange(selected.Select(v => VersionCatalogue.Key(code, v)));
                }
            }

            return "P=" + string.Join(",", _products) + ";S=" + string.Join(",", selectors);
        }

        public override bool Equals(object obj) =>
            obj is VersionToken other && _products.SequenceEqual(other._products, StringComparer.OrdinalIgnoreCase) && _versions.SetEquals(other._versions);

        public override int GetHashCode() => ToString().ToUpperInvariant().GetHashCode();

        /// <summary>Parses a token text (format at the top of this file).</summary>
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
