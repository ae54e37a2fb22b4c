/*
 * Identifiers for the UI's commands, grouped by area: a general view entry, then policies,
 * compare, polilates, settings, filters and modeling.
 */
namespace Obrotro.GroupPolicy.ToStudioUI.Commands
{
    public enum CommandNames
    {
        /// <summary>
        /// Values are implicit and count up from zero, so inserting or reordering members shifts
        /// every later value; ImageIds mirrors most of these names.
        /// </summary>
        ViewVerbNoun,

        PoliciesCreatePolicy,
        PoliciesDeletePolicy,
        PoliciesUpdatePolicy,
        PoliciesHigherPriority,
        PoliciesLowerPriority,
        PoliciesEnablePolicy,
        PoliciesDisablePolicy,
        PoliciesSaveAsPolilate,

        CompareCreatePolicy,
        CompareExportPolilate,
        CompareEditColumns,
        CompareShowSettings,
        CompareShowCommon,

        PolilatesImportPolilate,
        PolilatesCreatePolicy,
        PolilatesCreatePolilate,
        PolilatesUpdatePolilate,
        PolilatesExportPolilate,
        PolilatesDeletePolilate,

        SettingsSelectSetting,
        SettingsRemoveSetting,
        SettingsUpdateSetting,

        FiltersAssignFilter,
        FiltersRemoveFilter,
        FiltersUpdateFilter,

        ModelingLaunchWizard,
        ModelingViewReport,
        ModelingDeleteReport,
    }
}
