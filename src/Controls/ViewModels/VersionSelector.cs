/*
 * Builds the version selector's view model from the visible-versions string of the resolved scope
 * context: a decoder over that token, a flat list of entries for visible products and their
 * visible versions, and a header describing the current selection. When the decoder reports a
 * change to SupportedVersions, the header is refreshed at once while a half-second timer delays
 * publishing SupportedVersions as Token, so OnTokenChanged fires once after a burst of changes.
 * Entries share the header text and call back into it when they change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Unity;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels
{
    using Properties = Obrotro.GroupPolicy.ToStudioUI.Properties.VersionSelector;
    /// <summary>
    ///     Class for the ViewModel of the TreeView in the VersionSelector-Control
    /// </summary>
    public class VersionSelector : ViewModelBase
    {
        /// <summary>
        ///     Initialize a new instance of the <see cref="VersionSelector" /> class.
        /// </summary>
        public VersionSelector(IUnityContainer container)
            : base(container)
        {
            Tracer.TraceInformation();
            var scopeContext = container.Resolve<IScopeContext>();
            var token = VersionTokenDecoder.CreateFromString(scopeContext.VisibleVersions);
            Decoder = new VersionTokenDecoder(token, token);
            Decoder.PropertyChanged += DecoderPropertyChanged;
            // ToArray resolves the entries once; enumerating CreateItems again would resolve new
            // VersionEntry objects.
            Entries = CreateItems(Decoder).ToArray();
            // The selector is shown only when more than one version is visible.
            IsVisible = Decoder.CountOfVisibleVersions() > 1;
            CurrentItem = Entries.FirstOrDefault();
            // This DispatcherTimer constructor starts the timer, so TimerCallback runs half a
            // second after construction and again half a second after each burst of
            // SupportedVersions changes.
            Timer = new DispatcherTimer(TimeSpan.FromSeconds(0.5), DispatcherPriority.Normal, (s, e) => TimerCallback(), Dispatcher.CurrentDispatcher);
            // Sets Header and Token right away instead of waiting for the first tick.
            TimerUpdate();
        }

        /// <summary>
        ///     Gets or sets the Label for the control.
        /// </summary>
        public string Label
        {
            get => PropertyBag.Get(() => Label);
            set => PropertyBag.Set(() => Label, value);
        }

        /// <summary>
        ///     Gets the List of VersionEntries.
        /// </summary>
        public IEnumerable<VersionEntry> Entries { get; }

        /// <summary>
        ///     Gets or sets the current Selected Item.
        /// </summary>
        public VersionEntry CurrentItem
        {
            get => PropertyBag.Get(() => CurrentItem);
            set => PropertyBag.Set(() => CurrentItem, value);
        }

        /// <summary>
        ///     Gets the token from the VersionTokenDecoder.
        /// </summary>
        public VersionToken Token
        {
            get => PropertyBag.Get(() => Token);
            set
            {
                PropertyBag.Set(() => Token, value);
                // The callback runs on every assignment, after the new value is stored.
                OnTokenChanged?.Invoke();
            }
        }

        /// <summary>
        ///     Gets or sets the Action that is called when the <see cref="Token" /> was changed.
        /// </summary>
        public Action OnTokenChanged { get; set; }

        /// <summary>
        ///     Gets or sets the Tooltip of the Control.
        /// </summary>
        public string Header
        {
            get => PropertyBag.Get(() => Header);
            set => PropertyBag.Set(() => Header, value);
        }

        /// <summary>
        ///     Gets whether the control should be visible.
        /// </summary>
        public bool IsVisible { get; private set; }

        /// <summary>
        ///     Gets the data model VersionTokenDecoder.
        /// </summary>
        public VersionTokenDecoder Decoder { get; }

        private IEnumerable<VersionEntry> CreateItems(VersionTokenDecoder decoder)
        {
            Tracer.TraceInformation();
            // Each visible product becomes an unindented row followed by its visible versions as
            // indented rows; every entry calls UpdateHeader when it changes.
            foreach (var product in decoder.Products.Where(x => x.IsVisible))
            {
                var item = Container.Resolve<VersionEntry>();
                item.OnChanged = UpdateHeader;
                item.Text = product.DisplayName;
                item.IsIndented = false;
                item.Token = product;
                yield return item;
                foreach (var productVersion in product.ProductVersions.Where(x => x.IsVisible))
                {
                    var subItem = Container.Resolve<VersionEntry>();
                    subItem.OnChanged = UpdateHeader;
                    subItem.Text = productVersion.DisplayVersion;
                    subItem.IsIndented = true;
                    subItem.Token = productVersion;
                    yield return subItem;
                }
            }
        }

        private void DecoderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Decoder.SupportedVersions))
            {
                // Timer is assigned after this handler is subscribed in the constructor, so a
                // change raised before that only refreshes the header.
                if (Timer != null)
                {
                    // Stop then Start restarts the interval, so Token is published once, half a
                    // second after the last of several quick changes.
                    Timer.Stop();
                    Timer.Start();
                }

                UpdateHeader();
            }
        }

        private DispatcherTimer Timer { get; }

        private void TimerCallback()
        {
            // Stopping here makes each restart produce a single tick.
            Timer?.Stop();
            TimerUpdate();
        }

        private void TimerUpdate()
        {
            UpdateHeader();
            Token = Decoder.SupportedVersions;
        }

        private void UpdateHeader()
        {
            var newHeader = CreateHeader();
            // Every entry gets the same text as the control's Header.
            foreach (var entry in Entries)
            {
                entry.Header = newHeader;
            }

            Header = newHeader;
        }

        private string CreateHeader()
        {
            Tracer.TraceInformation();
            // Only versions that are visible, selected and under a visible product are counted.
            var selectedVersions = Decoder.Products.Where(p => p.IsVisible).SelectMany(p => p.ProductVersions).Where(v => v.IsVisible && v.IsSelected).ToList();
            var number = selectedVersions.Count;
            if (number == 0)
            {
                Tracer.TraceExit();
                return Properties.NoVersions;
            }

            if (number == 1)
            {
                Tracer.TraceExit();
                // A single selection shows its product name and version separated by a space.
                return selectedVersions.First().Product.DisplayName + " " + selectedVersions.First().DisplayVersion;
            }

            Tracer.TraceExit($"{number}");
            // With 5 visible versions, 5 selected gives AllVersions and 3 selected gives
            // MultiVersions.
            return number == Decoder.CountOfVisibleVersions() ? Properties.AllVersions : Properties.MultiVersions;
        }
    }
}
