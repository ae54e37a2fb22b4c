using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels
{
    /// <summary>
    /// The view model of the dialog that edits the value of a setting.
    /// </summary>
    public class SettingEditor : WindowBaseViewModel
    {
        #region Properties

        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; }
        public IEnumerable<DialogContentControlCustomButton> CustomButtons { get; private set; }

        /// <summary>
        /// Gets the copy of the setting that the dialog shows.
        /// </summary>
        public SettingData Setting { get; }

        /// <summary>
        /// Gets or sets the value of the setting.
        /// </summary>
        public string Value
        {
            get { return PropertyBag.Get(() => Value); }
            set { PropertyBag.Set(() => Value, value); }
        }

        /// <summary>
        /// Gets or sets whether the setting takes its default value.
        /// </summary>
        public bool UseDefaultValue
        {
            get { return PropertyBag.Get(() => UseDefaultValue); }
            set
            {
                PropertyBag.Set(() => UseDefaultValue, value);
                if (value)
                {
                    // Only turning the option on resets Value. Turning it off keeps whatever Value
                    // holds.
                    Value = Setting.DefaultValue;
                }
            }
        }

        public string DisplayName => Setting.DisplayName;
        public string Explanation => Setting.Explanation;

        /// <summary>
        /// Gets the text of the versions the setting applies to.
        /// </summary>
        public string AppliesToText { get; }

        /// <summary>
        /// Gets the names of the other settings of the setting's category.
        /// </summary>
        public IList<string> RelatedSettings { get; }

        public string AppliesToLabel => Properties.SettingEditor.AppliesTo;
        public string DescriptionLabel => Properties.SettingEditor.DescriptionLabel;
        public string RelatedSettingsLabel => Properties.SettingEditor.RelatedSettingsLabel;
        public string UseDefaultValueLabel => Properties.SettingEditor.UseDefaultValueLabel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingEditor" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="setting">The setting to edit; it takes the value on accept.</param>
        public SettingEditor(IUnityContainer container, SettingData setting)
            : base(container)
        {
            Tracer.TraceInformation(setting.DisplayName);

            // Edits go to Value and the copy, so the setting passed in changes only on accept.
            _original = setting;
            Setting = new SettingData(container, setting);
            WindowTitle = Properties.SettingEditor.WindowTitle;
            // An unconfigured setting opens with its default value.
            Value = setting.IsConfigured ? setting.CurrentValue : setting.DefaultValue;
            // Needs a SuperScope registered in the container.
            AppliesToText = VersionTokenDecoder.AppliesToStringFromTokens(setting.Versions, container.Resolve<SuperScope>().VisibleVersionsToken);
            // Other settings of the same category, with the edited one excluded by schema name.
            RelatedSettings = SettingDefinition.All
                .Where(d => d.Category == setting.Category && d.Name != setting.Schema.Name)
                .Select(d => d.LocalizedName)
                .ToList();

            OkCommand = new SimpleCommand(OnAccept);
            CancelCommand = new SimpleCommand(OnCancel);
            CustomButtons = new[]
            {
                new DialogContentControlCustomButton() {
                    IsDefault = true,
                    Pressed = OkCommand,
                    Text = "OK"
                },
                new DialogContentControlCustomButton() {
                    IsCancel = true,
                    Pressed = CancelCommand,
                    Text = Properties.ComparisonView.ColumnPicker_CancelButton
                }
            };
        }

        #endregion

        private void OnAccept()
        {
            Tracer.TraceInformation();
            // The value is written before IsConfigured, so by the time IsConfigured changes,
            // CurrentValue already holds the accepted value. Accepting always marks the setting
            // configured, even when the value is the default.
            _original.CurrentValue = Value;
            _original.IsConfigured = true;
            Close(false);
        }

        /// <summary>
        /// Nothing is written back to the original setting.
        /// </summary>
        private void OnCancel()
        {
            Close(true);
        }

        private readonly SettingData _original;
    }
}
