using System;
using System.ComponentModel;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels
{
    /// <summary>
    ///     Class for the ViewModel of an entry (a product or a product version) in the VersionSelector-Control
    /// </summary>
    public class VersionEntry : ViewModelBase
    {
        /// <summary>
        ///     Initialize a new instance of the <see cref="VersionEntry" /> class.
        /// </summary>
        public VersionEntry(IUnityContainer container)
            : base(container)
        {
            Tracer.TraceInformation();
        }

        /// <summary>
        ///     Gets or sets the text shown for the entry.
        /// </summary>
        public string Text
        {
            get => PropertyBag.Get(() => Text);
            set => PropertyBag.Set(() => Text, value);
        }

        /// <summary>
        ///     Gets or sets whether the entry is indented (a product version under its product).
        /// </summary>
        public bool IsIndented
        {
            get => PropertyBag.Get(() => IsIndented);
            set => PropertyBag.Set(() => IsIndented, value);
        }

        /// <summary>
        ///     Gets or sets the product or product version of the entry.
        /// </summary>
        public VersionItem Token
        {
            get => PropertyBag.Get(() => Token);
            set
            {
                if (Token != null)
                {
                    Token.PropertyChanged -= TokenPropertyChanged;
                }

                PropertyBag.Set(() => Token, value);
                if (value != null)
                {
                    value.PropertyChanged += TokenPropertyChanged;
                }

                OnPropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        ///     Gets or sets the header of the VersionSelector-Control.
        /// </summary>
        public string Header
        {
            get => PropertyBag.Get(() => Header);
            set => PropertyBag.Set(() => Header, value);
        }

        /// <summary>
        ///     Gets or sets the Action that is called when <see cref="IsSelected" /> was changed.
        /// </summary>
        public Action OnChanged { get; set; }

        /// <summary>
        ///     Gets or sets whether the product or product version is selected.
        /// </summary>
        public bool IsSelected
        {
            get => Token.IsSelected;
            set
            {
                Token.IsSelected = value;
                OnPropertyChanged(() => IsSelected);
                OnChanged?.Invoke();
            }
        }

        private void TokenPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VersionItem.IsSelected))
            {
                OnPropertyChanged(() => IsSelected);
            }
        }
    }
}
