namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "3.6.2.3")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class FilterEditor {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        private static global::System.Globalization.CultureInfo _culture;
        
        static FilterEditor() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.FilterEditor", typeof(FilterEditor).Assembly);
        }
        
        private FilterEditor() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }
        
        public static string AccessControl_Condition {
            get {
                return FilterEditor.RawResources.AccessControl_Condition;
            }
        }
        
        public static string AccessControl_ConnectionMode {
            get {
                return FilterEditor.RawResources.AccessControl_ConnectionMode;
            }
        }
        
        public static string AccessControl_DefaultCondition {
            get {
                return FilterEditor.RawResources.AccessControl_DefaultCondition;
            }
        }
        
        public static string AccessControl_DefaultFarmName {
            get {
                return FilterEditor.RawResources.AccessControl_DefaultFarmName;
            }
        }
        
        public static string AccessControl_GatewayFarm {
            get {
                return FilterEditor.RawResources.AccessControl_GatewayFarm;
            }
        }
        
        public static string AccessControl_WithAccessGateway {
            get {
                return FilterEditor.RawResources.AccessControl_WithAccessGateway;
            }
        }
        
        public static string AccessControl_WithoutAccessGateway {
            get {
                return FilterEditor.RawResources.AccessControl_WithoutAccessGateway;
            }
        }
        
        public static string BranchRepeater_Allow {
            get {
                return FilterEditor.RawResources.BranchRepeater_Allow;
            }
        }
        
        public static string BranchRepeater_ConnectionsLabel {
            get {
                return FilterEditor.RawResources.BranchRepeater_ConnectionsLabel;
            }
        }
        
        public static string BranchRepeater_Deny {
            get {
                return FilterEditor.RawResources.BranchRepeater_Deny;
            }
        }
        
        public static string ClientIP_DefaultAddress {
            get {
                return FilterEditor.RawResources.ClientIP_DefaultAddress;
            }
        }
        
        public static string ClientIP_IPAddress {
            get {
                return FilterEditor.RawResources.ClientIP_IPAddress;
            }
        }
        
        public static string ClientName_ClientName {
            get {
                return FilterEditor.RawResources.ClientName_ClientName;
            }
        }
        
        public static string ClientName_DefaultName {
            get {
                return FilterEditor.RawResources.ClientName_DefaultName;
            }
        }
        
        public static string DesktopGroup_Controller {
            get {
                return FilterEditor.RawResources.DesktopGroup_Controller;
            }
        }
        
        public static string DesktopGroup_Groups {
            get {
                return FilterEditor.RawResources.DesktopGroup_Groups;
            }
        }
        
        public static string DesktopKind_DesktopType {
            get {
                return FilterEditor.RawResources.DesktopKind_DesktopType;
            }
        }
        
        public static string DesktopKind_None {
            get {
                return FilterEditor.RawResources.DesktopKind_None;
            }
        }
        
        public static string DesktopKind_Private {
            get {
                return FilterEditor.RawResources.DesktopKind_Private;
            }
        }
        
        public static string DesktopKind_PrivateApp {
            get {
                return FilterEditor.RawResources.DesktopKind_PrivateApp;
            }
        }
        
        public static string DesktopKind_Shared {
            get {
                return FilterEditor.RawResources.DesktopKind_Shared;
            }
        }
        
        public static string DesktopKind_SharedApp {
            get {
                return FilterEditor.RawResources.DesktopKind_SharedApp;
            }
        }
        
        public static string DesktopTag_Controller {
            get {
                return FilterEditor.RawResources.DesktopTag_Controller;
            }
        }
        
        public static string DesktopTag_DesktopTag {
            get {
                return FilterEditor.RawResources.DesktopTag_DesktopTag;
            }
        }
        
        public static string ElementsHeader(string filterName) {
            return string.Format(Culture, RawResources.ElementsHeader, filterName);
        }
        
        public static string EmptyTextboxError {
            get {
                return FilterEditor.RawResources.EmptyTextboxError;
            }
        }
        
        public static string EnableElement {
            get {
                return FilterEditor.RawResources.EnableElement;
            }
        }
        
        public static string FilterMode_Allow {
            get {
                return FilterEditor.RawResources.FilterMode_Allow;
            }
        }
        
        public static string FilterMode_Deny {
            get {
                return FilterEditor.RawResources.FilterMode_Deny;
            }
        }
        
        public static string ModeHeader {
            get {
                return FilterEditor.RawResources.ModeHeader;
            }
        }
        
        public static string NoDesktopGroupPermission {
            get {
                return FilterEditor.RawResources.NoDesktopGroupPermission;
            }
        }
        
        public static string OrgUnit_BrowseButton {
            get {
                return FilterEditor.RawResources.OrgUnit_BrowseButton;
            }
        }
        
        public static string OrgUnit_ErrorNoDomain {
            get {
                return FilterEditor.RawResources.OrgUnit_ErrorNoDomain;
            }
        }
        
        public static string OrgUnit_OrganizationalUnit {
            get {
                return FilterEditor.RawResources.OrgUnit_OrganizationalUnit;
            }
        }
        
        public static string UserOrGroup_BrowseButton {
            get {
                return FilterEditor.RawResources.UserOrGroup_BrowseButton;
            }
        }
        
        public static string UserOrGroup_Name {
            get {
                return FilterEditor.RawResources.UserOrGroup_Name;
            }
        }
        
        public static string ValidationError {
            get {
                return FilterEditor.RawResources.ValidationError;
            }
        }
        
        public static string WindowTitle {
            get {
                return FilterEditor.RawResources.WindowTitle;
            }
        }
        
        #pragma warning disable 1591
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "3.6.2.3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            
            private RawResources() {
            }
            
            public static string AccessControl_Condition {
                get {
                    return FilterEditor.ResourceManager.GetString("AccessControl_Condition", FilterEditor.Culture);
                }
            }
            
            public static string AccessControl_ConnectionMode {
                get {
                    return FilterEditor.ResourceManager.GetString("AccessControl_ConnectionMode", FilterEditor.Culture);
                }
            }
            
            public static string AccessControl_DefaultCondition {
                get {
                    return FilterEditor.ResourceManager.GetString("AccessControl_DefaultCondition", FilterEditor.Culture);
                }
            }
            
            public static string AccessControl_DefaultFarmName {
                get {
                    return FilterEditor.ResourceManager.GetString("AccessControl_DefaultFarmName", FilterEditor.Culture);
                }
            }
            
            public static string AccessControl_GatewayFarm {
                get {
                    return FilterEditor.ResourceManager.GetString("AccessControl_GatewayFarm", FilterEditor.Culture);
                }
            }
            
            public static string AccessControl_WithAccessGateway {
                get {
                    return FilterEditor.ResourceManager.GetString("AccessControl_WithAccessGateway", FilterEditor.Culture);
                }
            }
            
            public static string AccessControl_WithoutAccessGateway {
                get {
                    return FilterEditor.ResourceManager.GetString("AccessControl_WithoutAccessGateway", FilterEditor.Culture);
                }
            }
            
            public static string BranchRepeater_Allow {
                get {
                    return FilterEditor.ResourceManager.GetString("BranchRepeater_Allow", FilterEditor.Culture);
                }
            }
            
            public static string BranchRepeater_ConnectionsLabel {
                get {
                    return FilterEditor.ResourceManager.GetString("BranchRepeater_ConnectionsLabel", FilterEditor.Culture);
                }
            }
            
            public static string BranchRepeater_Deny {
                get {
                    return FilterEditor.ResourceManager.GetString("BranchRepeater_Deny", FilterEditor.Culture);
                }
            }
            
            public static string ClientIP_DefaultAddress {
                get {
                    return FilterEditor.ResourceManager.GetString("ClientIP_DefaultAddress", FilterEditor.Culture);
                }
            }
            
            public static string ClientIP_IPAddress {
                get {
                    return FilterEditor.ResourceManager.GetString("ClientIP_IPAddress", FilterEditor.Culture);
                }
            }
            
            public static string ClientName_ClientName {
                get {
                    return FilterEditor.ResourceManager.GetString("ClientName_ClientName", FilterEditor.Culture);
                }
            }
            
            public static string ClientName_DefaultName {
                get {
                    return FilterEditor.ResourceManager.GetString("ClientName_DefaultName", FilterEditor.Culture);
                }
            }
            
            public static string DesktopGroup_Controller {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopGroup_Controller", FilterEditor.Culture);
                }
            }
            
            public static string DesktopGroup_Groups {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopGroup_Groups", FilterEditor.Culture);
                }
            }
            
            public static string DesktopKind_DesktopType {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopKind_DesktopType", FilterEditor.Culture);
                }
            }
            
            public static string DesktopKind_None {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopKind_None", FilterEditor.Culture);
                }
            }
            
            public static string DesktopKind_Private {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopKind_Private", FilterEditor.Culture);
                }
            }
            
            public static string DesktopKind_PrivateApp {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopKind_PrivateApp", FilterEditor.Culture);
                }
            }
            
            public static string DesktopKind_Shared {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopKind_Shared", FilterEditor.Culture);
                }
            }
            
            public static string DesktopKind_SharedApp {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopKind_SharedApp", FilterEditor.Culture);
                }
            }
            
            public static string DesktopTag_Controller {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopTag_Controller", FilterEditor.Culture);
                }
            }
            
            public static string DesktopTag_DesktopTag {
                get {
                    return FilterEditor.ResourceManager.GetString("DesktopTag_DesktopTag", FilterEditor.Culture);
                }
            }
            
            public static string ElementsHeader {
                get {
                    return FilterEditor.ResourceManager.GetString("ElementsHeader", FilterEditor.Culture);
                }
            }
            
            public static string EmptyTextboxError {
                get {
                    return FilterEditor.ResourceManager.GetString("EmptyTextboxError", FilterEditor.Culture);
                }
            }
            
            public static string EnableElement {
                get {
                    return FilterEditor.ResourceManager.GetString("EnableElement", FilterEditor.Culture);
                }
            }
            
            public static string FilterMode_Allow {
                get {
                    return FilterEditor.ResourceManager.GetString("FilterMode_Allow", FilterEditor.Culture);
                }
            }
            
            public static string FilterMode_Deny {
                get {
                    return FilterEditor.ResourceManager.GetString("FilterMode_Deny", FilterEditor.Culture);
                }
            }
            
            public static string ModeHeader {
                get {
                    return FilterEditor.ResourceManager.GetString("ModeHeader", FilterEditor.Culture);
                }
            }
            
            public static string NoDesktopGroupPermission {
                get {
                    return FilterEditor.ResourceManager.GetString("NoDesktopGroupPermission", FilterEditor.Culture);
                }
            }
            
            public static string OrgUnit_BrowseButton {
                get {
                    return FilterEditor.ResourceManager.GetString("OrgUnit_BrowseButton", FilterEditor.Culture);
                }
            }
            
            public static string OrgUnit_ErrorNoDomain {
                get {
                    return FilterEditor.ResourceManager.GetString("OrgUnit_ErrorNoDomain", FilterEditor.Culture);
                }
            }
            
            public static string OrgUnit_OrganizationalUnit {
                get {
                    return FilterEditor.ResourceManager.GetString("OrgUnit_OrganizationalUnit", FilterEditor.Culture);
                }
            }
            
            public static string UserOrGroup_BrowseButton {
                get {
                    return FilterEditor.ResourceManager.GetString("UserOrGroup_BrowseButton", FilterEditor.Culture);
                }
            }
            
            public static string UserOrGroup_Name {
                get {
                    return FilterEditor.ResourceManager.GetString("UserOrGroup_Name", FilterEditor.Culture);
                }
            }
            
            public static string ValidationError {
                get {
                    return FilterEditor.ResourceManager.GetString("ValidationError", FilterEditor.Culture);
                }
            }
            
            public static string WindowTitle {
                get {
                    return FilterEditor.ResourceManager.GetString("WindowTitle", FilterEditor.Culture);
                }
            }
        }
        #pragma warning restore 1591
    }
}
