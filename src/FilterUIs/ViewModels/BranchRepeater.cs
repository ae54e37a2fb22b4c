/*
 * Edits a branch-repeater filter whose only settings are the mode and enabled flag inherited from
 * FilterBase, wrapping a BranchRepeaterFilter built with optional-boolean parameters.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public class BranchRepeater : FilterBase
    {
        private BranchRepeaterFilter _filter;

        public BranchRepeater(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, filterCommands)
        {
            _filter = new BranchRepeaterFilter(new PlainPropertyBag(), new OptionalBooleanParameters());

            // Replaces FilterBase's generic mode names with ones keyed "BranchRepeater_" plus each
            // Mode name; FilterModeIndex still maps 0 to Allow and anything else to Deny.
            ModeNames = new ObservableCollection<string>(Enum.GetValues(typeof(Mode)).Cast<Mode>().Select(m =>
                FilterEditor.ResourceManager.GetString("BranchRepeater_" + m)));
        }

        public override IFilter Filter
        {
            get { return _filter; }
            set { _filter = (BranchRepeaterFilter)value; }
        }
    }
}
