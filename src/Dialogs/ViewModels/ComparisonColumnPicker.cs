/*
 * View model for a dialog that picks the policies and templates to compare. The constructor loads
 * both lists as checkable items sorted by name and exposes each list through a collection view. It
 * also checks the items that match the targets passed in. Compare gathers the checked items into
 * Targets and closes the dialog only when enough are selected; Cancel closes it at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels;
using Unity;
using System.Windows.Input;
using System.Windows.Data;
using System.ComponentModel;
using Obrotro.Console.CommonControls;

namespace Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels
{
    public class ComparisonColumnPicker : WindowBaseViewModel
    {
        #region Properties

        public ICommand CompareCommand { get; }
        public ICommand CancelCommand { get; }
        public IEnumerable<DialogContentControlCustomButton> CustomButtons { get; private set; }
        public IList<ISettingsContainer> Targets { get; private set; }

        /// <summary>
        /// Kept in the inherited property bag. When it is on, OnAccept accepts a single checked
        /// item.
        /// </summary>
        public bool ShowDefaults
        {
            get { return PropertyBag.Get<bool>(() => ShowDefaults); }
            set { PropertyBag.Set(() => ShowDefaults, value); }
        }

        public IList<CheckedItem> PoliciesList { get; set; }
        /// <summary>
        /// Source of PoliciesCollectionView; it is created once in the constructor and keeps
        /// PoliciesList as its source.
        /// </summary>
        CollectionViewSource PoliciesCollectionViewSource { get; }
        public ICollectionView PoliciesCollectionView
        {
            get { return PropertyBag.Get<ICollectionView>(() => PoliciesCollectionView); }
            set { PropertyBag.Set(() => PoliciesCollectionView, value); }
        }

        public IList<CheckedItem> TemplatesList { get; set; }
        CollectionViewSource TemplatesCollectionViewSource { get; }
        public ICollectionView TemplatesCollectionView
        {
            get { return PropertyBag.Get<ICollectionView>(() => TemplatesCollectionView); }
            set { PropertyBag.Set(() => TemplatesCollectionView, value); }
        }

        #endregion

        #region Constructor
        public ComparisonColumnPicker(IUnityContainer container, IEnumerable<ISettingsContainer> initialTargets,
            bool initialShowDefaults) : base(container)
        {
            WindowTitle = Properties.ComparisonView.ColumnPicker_WindowTitle;
            PoliciesCollectionViewSource = new CollectionViewSource();
            TemplatesCollectionViewSource = new CollectionViewSource();
            CompareCommand = new SimpleCommand(OnAccept);
            CancelCommand = new SimpleCommand(OnCancel);
            // The first button is marked as the default and runs Compare; the second is marked as
            // cancel and runs Cancel.
            CustomButtons = new[]
            {
                new DialogContentControlCustomButton() {
                    IsDefault = true,
                    Pressed = CompareCommand,
                    Text = Properties.ComparisonView.ColumnPicker_CompareButton
                },
                new DialogContentControlCustomButton() {
                    IsCancel = true,
                    Pressed = CancelCommand,
                    Text = Properties.ComparisonView.ColumnPicker_CancelButton
                }
            };

            // The scope reload and the policy read both run under the shared refresh lock. This
            // keeps them from overlapping other code that locks MainTabsPane.RefreshSyncRoot.
            lock (MainTabsPane.RefreshSyncRoot)
            {
                Container.Resolve<SuperScope>().Reload();
                PoliciesList = PolicyData.GetPolicies(Container).Select(policy => new CheckedItem(policy)).OrderBy(item => item.Name).ToList();
            }
            PoliciesCollectionViewSource.Source = PoliciesList;
            PoliciesCollectionView = PoliciesCollectionViewSource.View;
            // Templates are read after the lock is released, using the SuperScope resolved again
            // from the container.
            TemplatesList = TemplateData.GetTemplates(Container, container.Resolve<SuperScope>(), false).Select(template => new CheckedItem(template)).OrderBy(item => item.Name).ToList();
            TemplatesCollectionViewSource.Source = TemplatesList;
            TemplatesCollectionView = TemplatesCollectionViewSource.View;

            ShowDefaults = initialShowDefaults;

            // Find and simulate clicking the requested targets
            foreach (var target in initialTargets)
            {
                // An item matches when its target has the same runtime type and its name equals
                // the target's display name. Policies are searched before templates and only the
                // first match is checked, so a target with no match is skipped.
                var matched =
                    PoliciesList.Concat(TemplatesList)
                        .FirstOrDefault(
                            item => target.GetType() == item.Target.GetType() && item.Name == target.DisplayName);

                if (matched != null)
                    matched.IsChecked = true;
            }
        }
        #endregion

        private void OnAccept()
        {
            // Setup the targets for confirmation dialog callback
            Targets = TemplatesList.Concat(PoliciesList)
                .Where(checkedTarget => checkedTarget.IsChecked)
                .Select(checkedTarget => checkedTarget.Target)
                .ToList();

            // Make sure enough targets were selected
            if (Targets.Count == 0 || (Targets.Count < 2 && !ShowDefaults))
            {
                ShowErrorMessage(Properties.ComparisonView.ColumnPicker_TwoObjectsRequired);
                return;
            }

            Close(false);
        }

        private void OnCancel()
        {
            // Targets keeps whatever an earlier Compare press set, or null if Compare was never
            // pressed.
            Close(true);
        }

        /// <summary>
        /// Wraps one policy or template with its check state. Name is copied from DisplayName when
        /// the item is created, and IsChecked starts false.
        /// </summary>
        public class CheckedItem
        {
            public CheckedItem(ISettingsContainer target)
            {
                Target = target;
                Name = target.DisplayName;
                IsChecked = false;
            }
            public ISettingsContainer Target { get; set; }
            public bool IsChecked { get; set; }
            public string Name { get; set; }
        }
    }
}
