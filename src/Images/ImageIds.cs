/*
 * Names the icons the UI uses. A member with an EmbeddedResource attribute is tied to the named
 * .ico file, while the others carry no file. Many member names follow CommandNames, with an Icon
 * suffix on those that have a file.
 */
using Obrotro.Console.Common.IconConverter;

namespace Obrotro.GroupPolicy.ToStudioUI.Images
{
    public enum ImageIds
    {
        [EmbeddedResource("000_Search_Combo_Vista.ico")]
        Search,
        [EmbeddedResource("000_Add_Combo_All.ico")]
        PoliciesCreatePolicyIcon,
        [EmbeddedResource("005_DeletePolicy_Combo_Vista.ico")]
        PoliciesDeletePolicyIcon,
        [EmbeddedResource("000_EditPolicy_Combo_Vista.ico")]
        PoliciesUpdatePolicyIcon,
        [EmbeddedResource("000_Moveup_Combo_All.ico")]
        PoliciesHigherPriorityIcon,
        [EmbeddedResource("000_MoveDown_Combo_All.ico")]
        PoliciesLowerPriorityIcon,
        [EmbeddedResource("005_EnablePolicy_Combo_Vista.ico")]
        PoliciesEnablePolicyIcon,
        [EmbeddedResource("005_DisablePolicy_Combo_Vista.ico")]
        PoliciesDisablePolicyIcon,
        [EmbeddedResource("000_SaveAsTemplate_Combo_All.ico")]
        PoliciesSaveAsPolilateIcon,

        /// <summary>
        /// These members carry no EmbeddedResource attribute, so no icon file is tied to them.
        /// </summary>
        CompareCreatePolicy,
        CompareExportPolilate,
        [EmbeddedResource("000_SelectObject_Combo_All.ico")]
        CompareEditColumnsIcon,
        CompareShowSettings,
        CompareShowCommon,

        PolilatesImportPolilate,
        [EmbeddedResource("005_CreateNewPolicy_Combo_Vista.ico")]
        PolilatesCreatePolicyIcon,
        /// <summary>
        /// Shares its file with PolilatesCreatePolicyIcon, and PolilatesUpdatePolilateIcon likewise
        /// reuses the policy edit icon, so the same image appears for both commands in each pair.
        /// </summary>
        [EmbeddedResource("005_CreateNewPolicy_Combo_Vista.ico")]
        PolilatesCreatePolilateIcon,
        [EmbeddedResource("000_EditPolicy_Combo_Vista.ico")]
        PolilatesUpdatePolilateIcon,
        [EmbeddedResource("000_ExportArrow_Combo_All.ico")]
        PolilatesExportPolilateIcon,
        [EmbeddedResource("000_Abort_Combo_All.ico")]
        PolilatesDeletePolilateIcon,

        SettingsSelectSetting,
        SettingsRemoveSetting,
        SettingsUpdateSetting,

        FiltersAssignFilter,
        FiltersRemoveFilter,
        FiltersUpdateFilter,

        [EmbeddedResource("000_ModelingWizard_h32bit_16.ico")]
        ModelingLaunchWizardIcon,
        ModelingViewReport,
        ModelingDeleteReport,

        /// <summary>
        /// Not tied to any command name; it attaches an information icon file.
        /// </summary>
        [EmbeddedResource("000_Info_Combo_Vista.ico")]
        Information,
    }
}
