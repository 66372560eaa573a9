namespace WeldaVo.Lanvelio {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    [System.Serializable()]
    public partial class VanLogikEmailSettings {
        
        private bool canSendEmailField;
        
        private bool canSendTextMessageField;
        
        private string emailAddressField;
        
        private string emailPasswordField;
        
        private bool isActiveField;
        
        private bool isSendETAViaButtonField;
        
        private bool isSendETAViaDeliveryField;
        
        private int portNumberField;
        
        private string sMTPServerField;
        
        private int settingMNField;
        
        private string settingNameField;
        
        private bool useSSLField;
        
        public bool CanSendEmail {
            get {
                return this.canSendEmailField;
            }
            set {
                this.canSendEmailField = value;
            }
        }
        
        public bool CanSendTextMessage {
            get {
                return this.canSendTextMessageField;
            }
            set {
                this.canSendTextMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailPassword {
            get {
                return this.emailPasswordField;
            }
            set {
                this.emailPasswordField = value;
            }
        }
        
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }
        
        public bool IsSendETAViaButton {
            get {
                return this.isSendETAViaButtonField;
            }
            set {
                this.isSendETAViaButtonField = value;
            }
        }
        
        public bool IsSendETAViaDelivery {
            get {
                return this.isSendETAViaDeliveryField;
            }
            set {
                this.isSendETAViaDeliveryField = value;
            }
        }
        
        public int PortNumber {
            get {
                return this.portNumberField;
            }
            set {
                this.portNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SMTPServer {
            get {
                return this.sMTPServerField;
            }
            set {
                this.sMTPServerField = value;
            }
        }
        
        public int SettingMN {
            get {
                return this.settingMNField;
            }
            set {
                this.settingMNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettingName {
            get {
                return this.settingNameField;
            }
            set {
                this.settingNameField = value;
            }
        }
        
        public bool UseSSL {
            get {
                return this.useSSLField;
            }
            set {
                this.useSSLField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    [System.Serializable()]
    public partial class EmailMessageDetails {
        
        private string eTAField;
        
        private string receipentEmailAddressField;
        
        private string receipentNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ETA {
            get {
                return this.eTAField;
            }
            set {
                this.eTAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReceipentEmailAddress {
            get {
                return this.receipentEmailAddressField;
            }
            set {
                this.receipentEmailAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReceipentName {
            get {
                return this.receipentNameField;
            }
            set {
                this.receipentNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    [System.Serializable()]
    public partial class VehicleCheck {
        
        private string inspectedByField;
        
        private int vCMNField;
        
        private int vC_CheckSignatureITMNField;
        
        private System.DateTime vC_CheckTimeField;
        
        private int vC_DriverMNField;
        
        private bool vC_IsStartCheckField;
        
        private int vC_VSMNField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InspectedBy {
            get {
                return this.inspectedByField;
            }
            set {
                this.inspectedByField = value;
            }
        }
        
        public int VCMN {
            get {
                return this.vCMNField;
            }
            set {
                this.vCMNField = value;
            }
        }
        
        public int VC_CheckSignatureITMN {
            get {
                return this.vC_CheckSignatureITMNField;
            }
            set {
                this.vC_CheckSignatureITMNField = value;
            }
        }
        
        public System.DateTime VC_CheckTime {
            get {
                return this.vC_CheckTimeField;
            }
            set {
                this.vC_CheckTimeField = value;
            }
        }
        
        public int VC_DriverMN {
            get {
                return this.vC_DriverMNField;
            }
            set {
                this.vC_DriverMNField = value;
            }
        }
        
        public bool VC_IsStartCheck {
            get {
                return this.vC_IsStartCheckField;
            }
            set {
                this.vC_IsStartCheckField = value;
            }
        }
        
        public int VC_VSMN {
            get {
                return this.vC_VSMNField;
            }
            set {
                this.vC_VSMNField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    [System.Serializable()]
    public partial class VanLogikCheckResultItem {
        
        private int vCDMNField;
        
        private string vCD_ChekDescriptionNotesField;
        
        private int vCD_VCLMNField;
        
        private int vCD_VCMNField;
        
        private string vCD_ValueField;
        
        private System.Nullable<bool> vCD_YNField;
        
        public int VCDMN {
            get {
                return this.vCDMNField;
            }
            set {
                this.vCDMNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VCD_ChekDescriptionNotes {
            get {
                return this.vCD_ChekDescriptionNotesField;
            }
            set {
                this.vCD_ChekDescriptionNotesField = value;
            }
        }
        
        public int VCD_VCLMN {
            get {
                return this.vCD_VCLMNField;
            }
            set {
                this.vCD_VCLMNField = value;
            }
        }
        
        public int VCD_VCMN {
            get {
                return this.vCD_VCMNField;
            }
            set {
                this.vCD_VCMNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VCD_Value {
            get {
                return this.vCD_ValueField;
            }
            set {
                this.vCD_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> VCD_YN {
            get {
                return this.vCD_YNField;
            }
            set {
                this.vCD_YNField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    [System.Serializable()]
    public partial class SubmitVehicleCheckRequest {
        
        private byte[] driverSignatureField;
        
        private VanLogikCheckResultItem[] vanLogikCheckResultItemsField;
        
        private VehicleCheck vehicleCheckField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] DriverSignature {
            get {
                return this.driverSignatureField;
            }
            set {
                this.driverSignatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public VanLogikCheckResultItem[] VanLogikCheckResultItems {
            get {
                return this.vanLogikCheckResultItemsField;
            }
            set {
                this.vanLogikCheckResultItemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public VehicleCheck VehicleCheck {
            get {
                return this.vehicleCheckField;
            }
            set {
                this.vehicleCheckField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    [System.Serializable()]
    public partial class VanLogikVehicleCheckList {
        
        private string categoryField;
        
        private string checkTextField;
        
        private string defaultValueField;
        
        private int inputTypeField;
        
        private bool isRequiredField;
        
        private string subCategoryField;
        
        private bool vCActiveField;
        
        private string vCGroupField;
        
        private int vCLMNField;
        
        private int vCPriorityField;
        
        private int vCVTMNField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CheckText {
            get {
                return this.checkTextField;
            }
            set {
                this.checkTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        public int InputType {
            get {
                return this.inputTypeField;
            }
            set {
                this.inputTypeField = value;
            }
        }
        
        public bool IsRequired {
            get {
                return this.isRequiredField;
            }
            set {
                this.isRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SubCategory {
            get {
                return this.subCategoryField;
            }
            set {
                this.subCategoryField = value;
            }
        }
        
        public bool VCActive {
            get {
                return this.vCActiveField;
            }
            set {
                this.vCActiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VCGroup {
            get {
                return this.vCGroupField;
            }
            set {
                this.vCGroupField = value;
            }
        }
        
        public int VCLMN {
            get {
                return this.vCLMNField;
            }
            set {
                this.vCLMNField = value;
            }
        }
        
        public int VCPriority {
            get {
                return this.vCPriorityField;
            }
            set {
                this.vCPriorityField = value;
            }
        }
        
        public int VCVTMN {
            get {
                return this.vCVTMNField;
            }
            set {
                this.vCVTMNField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    [System.Serializable()]
    public partial class VanLogikDriverItem {
        
        private string appVersionField;
        
        private string defaultVanRegField;
        
        private int driverMNField;
        
        private string firstNameField;
        
        private bool isAppUpdateAllowedField;
        
        private string passwordField;
        
        private string surNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AppVersion {
            get {
                return this.appVersionField;
            }
            set {
                this.appVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DefaultVanReg {
            get {
                return this.defaultVanRegField;
            }
            set {
                this.defaultVanRegField = value;
            }
        }
        
        public int DriverMN {
            get {
                return this.driverMNField;
            }
            set {
                this.driverMNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public bool IsAppUpdateAllowed {
            get {
                return this.isAppUpdateAllowedField;
            }
            set {
                this.isAppUpdateAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SurName {
            get {
                return this.surNameField;
            }
            set {
                this.surNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    [System.Serializable()]
    public partial class VanLogikRouteItem {
        
        private int assignedDriverIDField;
        
        private string assignedDriverNameField;
        
        private string dAAreaCodeField;
        
        private string dAAreaDescriptionField;
        
        private int dAMNField;
        
        private int driverIDField;
        
        private bool inSyncField;
        
        private bool isAssignedField;
        
        public int AssignedDriverID {
            get {
                return this.assignedDriverIDField;
            }
            set {
                this.assignedDriverIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AssignedDriverName {
            get {
                return this.assignedDriverNameField;
            }
            set {
                this.assignedDriverNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DAAreaCode {
            get {
                return this.dAAreaCodeField;
            }
            set {
                this.dAAreaCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DAAreaDescription {
            get {
                return this.dAAreaDescriptionField;
            }
            set {
                this.dAAreaDescriptionField = value;
            }
        }
        
        public int DAMN {
            get {
                return this.dAMNField;
            }
            set {
                this.dAMNField = value;
            }
        }
        
        public int DriverID {
            get {
                return this.driverIDField;
            }
            set {
                this.driverIDField = value;
            }
        }
        
        public bool InSync {
            get {
                return this.inSyncField;
            }
            set {
                this.inSyncField = value;
            }
        }
        
        public bool IsAssigned {
            get {
                return this.isAssignedField;
            }
            set {
                this.isAssignedField = value;
            }
        }
    }
}
