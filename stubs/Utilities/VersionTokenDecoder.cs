// Stand-in for the maker's Obrotro.GroupPolicy.Utilities library: VersionTokenDecoder and its
// product/version items (VersionItem, ProductItem, ProductVersionItem). The decoder lays out the
// versions of a "visible" token as items that can be selected; the selected visible versions form
// SupportedVersions. Token format: see VersionToken.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Obrotro.GroupPolicy.Utilities
{
    /// <summary>A selectable entry of the decoder: a product or one version of a product.</summary>
    public abstract class VersionItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets whether the item is shown (it is part of the visible versions).</summary>
        public abstract bool IsVisible { get; }

        /// <summary>Gets or sets whether the item is selected.</summary>
        public abstract bool IsSelected { get; set; }

        protected internal void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>A product; selected when all its visible versions are selected.</summary>
    public class ProductItem : VersionItem
    {
        private readonly VersionTokenDecoder _decoder;
        private readonly List<ProductVersionItem> _versions = new List<ProductVersionItem>();

        internal ProductItem(VersionTokenDecoder decoder, string code, string displayName)
        {
            _decoder = decoder;
            Code = code;
            DisplayName = displayName;
        }

        /// <summary>Gets the product code used in tokens (e.g. XD).</summary>
        public string Code { get; }

        public string DisplayName { get; }

        public IEnumerable<ProductVersionItem> ProductVersions => _versions;

        public override bool IsVisible => _versions.Any(v => v.IsVisible);

        public override bool IsSelected
        {
            get => IsVisible && _versions.Where(v => v.IsVisible).All(v => v.IsSelected);
            set
            {
                if (value == IsSelected)
                {
                    return;
                }

                _decoder.Batch(() =>
                {
                    foreach (var version in _versions.Where(v => v.IsVisible))
                    {
                        version.IsSelected = value;
                    }
                });
            }
        }

        internal List<ProductVersionItem> VersionList => _versions;
    }

    /// <summary>One version of a product.</summary>
    public class ProductVersionItem : VersionItem
    {
        private readonly VersionTokenDecoder _decoder;
        private readonly bool _isVisible;
        private bool _isSelected;

        internal ProductVersionItem(VersionTokenDecoder decoder, ProductItem product, string version, bool isVisible, bool isSelected)
        {
            _decoder = decoder;
            Product = product;
            DisplayVersion = version;
            _isVisible = isVisible;
            _isSelected = isSelected;
        }

        public string DisplayVersion { get; }

        public ProductItem Product { get; }

        public override bool IsVisible => _isVisible;

        public override bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
                Product.OnPropertyChanged(nameof(IsSelected));
                _decoder.OnSelectionChanged();
            }
        }

        internal string Key => VersionCatalogue.Key(Product.Code, DisplayVersion);
    }

    /// <summary>
    /// Lays out the product versions of a visible token as selectable items, the versions of a
    /// supported token being selected at first, and keeps <see cref="SupportedVersions"/> = the
    /// selected visible versions (PropertyChanged is raised for it on every change of a selection).
    /// </summary>
    public class VersionTokenDecoder : INotifyPropertyChanged
    {
        private readonly VersionToken _visible;
        private readonly List<ProductItem> _products = new List<ProductItem>();
        private int _batchDepth;
        private bool _changedInBatch;

        public VersionTokenDecoder(VersionToken visible, VersionToken supported)
        {
            _visible = visible ?? VersionToken.Parse(null);
            supported = supported ?? VersionToken.Parse(null);
            foreach (var product in VersionCatalogue.Products)
            {
                var item = new ProductItem(this, product.Code, product.DisplayName);
                foreach (var version in product.Versions)
                {
                    var key = VersionCatalogue.Key(product.Code, version);
                    var visibleVersion = _visible.Contains(key);
                    item.VersionList.Add(new ProductVersionItem(this, item, version, visibleVersion, visibleVersion && supported.Contains(key)));
                }

                _products.Add(item);
            }

            SupportedVersions = ComputeSupported();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets every product of the catalogue (see IsVisible for the ones shown).</summary>
        public IEnumerable<ProductItem> Products => _products;

        /// <summary>Gets the selected visible versions as a token.</summary>
        public VersionToken SupportedVersions { get; private set; }

        /// <summary>Parses a token text (format: VersionToken.cs); empty = every known version.</summary>
        public static VersionToken CreateFromString(string text) => VersionToken.Parse(text);

        /// <summary>
        /// Describes which of the visible versions the supported versions cover, e.g.
        /// "Desktop Delivery 5.6, 7.0" or "Desktop Delivery (all versions)".
        /// </summary>
        public static string AppliesToStringFromTokens(VersionToken supported, VersionToken visible)
        {
            visible = visible ?? VersionToken.Parse(null);
            supported = supported ?? VersionToken.Parse(null);
            var parts = new List<string>();
            foreach (var product in VersionCatalogue.Products)
            {
                var shown = product.Versions.Where(v => visible.Contains(VersionCatalogue.Key(product.Code, v))).ToList();
                var covered = shown.Where(v => supported.Contains(VersionCatalogue.Key(product.Code, v))).ToList();
                if (covered.Count == 0)
                {
                    continue;
                }

                parts.Add(covered.Count == shown.Count
                    ? product.DisplayName + " (all versions)"
                    : product.DisplayName + " " + string.Join(", ", covered));
            }

            return parts.Count == 0 ? "None of the shown versions" : string.Join("; ", parts);
        }

        /// <summary>Gets the number of visible versions over all products.</summary>
        public int CountOfVisibleVersions() => _products.SelectMany(p => p.VersionList).Count(v => v.IsVisible);

        internal void Batch(Action action)
        {
            _batchDepth++;
            try
            {
                action();
            }
            finally
            {
                _batchDepth--;
            }

            if (_batchDepth == 0 && _changedInBatch)
            {
                _changedInBatch = false;
                OnSelectionChanged();
            }
        }

        internal void OnSelectionChanged()
        {
            if (_batchDepth > 0)
            {
                _changedInBatch = true;
                return;
            }

            SupportedVersions = ComputeSupported();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SupportedVersions)));
        }

        private VersionToken ComputeSupported()
        {
            var selected = _products.SelectMany(p => p.VersionList).Where(v => v.IsVisible && v.IsSelected).Select(v => v.Key);
            return new VersionToken(_visible.Products, selected);
        }
    }
}
