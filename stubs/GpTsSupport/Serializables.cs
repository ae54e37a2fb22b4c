// Stand-in for the maker's Obrotro.GroupPolicy.GpTsSupport library (Serializables part): the plain
// serializable classes behind the interfaces of GpTsSupport.Interfaces.
using System;
using Obrotro.GroupPolicy.GpTsSupport.Interfaces;

namespace Obrotro.GroupPolicy.GpTsSupport.Serializables
{
    [Serializable]
    public class PolicyId : IPolicyId
    {
        public PolicyId()
        {
        }

        public PolicyId(string policyName)
        {
            PolicyName = policyName;
        }

        public string PolicyName { get; set; }
    }

    [Serializable]
    public class Policy : IPolicy
    {
        public string PolicyName { get; set; }

        public string Description { get; set; }

        public bool IsEnabled { get; set; }

        public int Priority { get; set; }
    }

    [Serializable]
    public class SettingId : ISettingId
    {
        public SettingId()
        {
        }

        public SettingId(string policyOrTemplateName, string settingName)
        {
            PolicyOrTemplateName = policyOrTemplateName;
            SettingName = settingName;
        }

        public string PolicyOrTemplateName { get; set; }

        public string SettingName { get; set; }
    }

    [Serializable]
    public class Setting : ISetting
    {
        public string PolicyOrTemplateName { get; set; }

        public string SettingName { get; set; }

        public string DisplayName { get; set; }

        public string Category { get; set; }

        public string Value { get; set; }

        public string DefaultValue { get; set; }

        public bool IsUserSetting { get; set; }
    }

    [Serializable]
    public class PolilateId : IPolilateId
    {
        public PolilateId()
        {
        }

        public PolilateId(string templateName)
        {
            TemplateName = templateName;
        }

        public string TemplateName { get; set; }
    }

    [Serializable]
    public class Polilate : IPolilate
    {
        public string TemplateName { get; set; }

        public string Description { get; set; }

        public bool IsReadOnly { get; set; }
    }

    [Serializable]
    public class FilterId : IFilterId
    {
        public FilterId()
        {
        }

        public FilterId(string policyName, string filterName)
        {
            PolicyName = policyName;
            FilterName = filterName;
        }

        public string PolicyName { get; set; }

        public string FilterName { get; set; }
    }

    [Serializable]
    public class FilterInstance : IFilterInstance
    {
        public string InstanceName { get; set; }

        public string FilterMode { get; set; }

        public bool IsEnabled { get; set; }

        public string FilterValue { get; set; }

        public string Synopsis { get; set; }
    }

    [Serializable]
    public class Filter : IFilter
    {
        public string FilterName { get; set; }

        public string DisplayName { get; set; }

        public bool IsSingleton { get; set; }

        public bool IsUserFilter { get; set; }

        public string Explanation { get; set; }

        public IFilterInstance[] Instances { get; set; }
    }

    [Serializable]
    public class ModelingReport : IModelingReport
    {
        public string Name { get; set; }

        public string User { get; set; }

        public string Computer { get; set; }

        public string ReportTime { get; set; }
    }

    [Serializable]
    public class ComparisonRow : IComparisonRow
    {
        public string SettingName { get; set; }

        public bool IsSetting { get; set; }

        public string Category { get; set; }

        public string DefaultValue { get; set; }

        public string[] Values { get; set; }

        public bool[] IsInUse { get; set; }

        public bool IsDifferent { get; set; }
    }

    [Serializable]
    public class ComparisonReport : IComparisonReport
    {
        public bool IncludeDefaults { get; set; }

        public IComparisonRow[] Rows { get; set; }

        public string[] Targets { get; set; }
    }
}
