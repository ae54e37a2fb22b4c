// Stand-in for the maker's Obrotro.GroupPolicy.GpTsSupport library (Interfaces part): the shapes of
// the data the plug-in exchanges with the host (policies, settings, templates, filters, reports)
// and of the ids the host passes to name a policy, setting, template or filter.
namespace Obrotro.GroupPolicy.GpTsSupport.Interfaces
{
    /// <summary>Names a policy.</summary>
    public interface IPolicyId
    {
        string PolicyName { get; }
    }

    public interface IPolicy : IPolicyId
    {
        string Description { get; }

        bool IsEnabled { get; }

        int Priority { get; }
    }

    /// <summary>Names a setting of a policy or template.</summary>
    public interface ISettingId
    {
        string PolicyOrTemplateName { get; }

        string SettingName { get; }
    }

    public interface ISetting : ISettingId
    {
        string DisplayName { get; }

        string Category { get; }

        string Value { get; }

        string DefaultValue { get; }

        bool IsUserSetting { get; }
    }

    /// <summary>Names a template.</summary>
    public interface IPolilateId
    {
        string TemplateName { get; }
    }

    public interface IPolilate : IPolilateId
    {
        string Description { get; }

        bool IsReadOnly { get; }
    }

    /// <summary>Names a filter (by its definition name) of a policy.</summary>
    public interface IFilterId
    {
        string PolicyName { get; }

        string FilterName { get; }
    }

    /// <summary>One instance of a filter.</summary>
    public interface IFilterInstance
    {
        string InstanceName { get; }

        string FilterMode { get; }

        bool IsEnabled { get; }

        string FilterValue { get; }

        string Synopsis { get; }
    }

    /// <summary>A filter (definition) of a policy with its instances.</summary>
    public interface IFilter
    {
        string FilterName { get; }

        string DisplayName { get; }

        bool IsSingleton { get; }

        bool IsUserFilter { get; }

        string Explanation { get; }

        IFilterInstance[] Instances { get; }
    }

    public interface IModelingReport
    {
        string Name { get; }

        string User { get; }

        string Computer { get; }

        string ReportTime { get; }
    }

    /// <summary>A row of a comparison: a setting, or a category heading (IsSetting false).</summary>
    public interface IComparisonRow
    {
        string SettingName { get; }

        bool IsSetting { get; }

        string Category { get; }

        string DefaultValue { get; }

        string[] Values { get; }

        bool[] IsInUse { get; }

        bool IsDifferent { get; }
    }

    public interface IComparisonReport
    {
        bool IncludeDefaults { get; }

        IComparisonRow[] Rows { get; }

        string[] Targets { get; }
    }
}
