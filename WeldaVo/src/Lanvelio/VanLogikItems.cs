using System;
using System.Xml.Serialization;

namespace WeldaVo.Lanvelio
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    public class VanLogikMessageItem
    {

        private int oMMNField;

        private string oMMessageField;

        private string oMMessageByField;

        private System.DateTime oMMessageTimeField;

        private int oMORMNField;

        public int OMMN
        {
            get
            {
                return this.oMMNField;
            }
            set
            {
                this.oMMNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string OMMessage
        {
            get
            {
                return this.oMMessageField;
            }
            set
            {
                this.oMMessageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string OMMessageBy
        {
            get
            {
                return this.oMMessageByField;
            }
            set
            {
                this.oMMessageByField = value;
            }
        }

        public System.DateTime OMMessageTime
        {
            get
            {
                return this.oMMessageTimeField;
            }
            set
            {
                this.oMMessageTimeField = value;
            }
        }

        public int OMORMN
        {
            get
            {
                return this.oMORMNField;
            }
            set
            {
                this.oMORMNField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    public class VanLogikDropItemLine
    {

        private bool inSyncField;

        private int oDMNField;

        private string productField;

        private int productIDField;

        private double qtyField;

        private bool rejectedField;

        private VanLogikDropItemLineImage[] rejectedImagesField;

        private double rejectedQtyField;

        private string rejectedReasonField;

        private string splitField;

        private int timeStampField;

        public bool InSync
        {
            get
            {
                return this.inSyncField;
            }
            set
            {
                this.inSyncField = value;
            }
        }

        public int ODMN
        {
            get
            {
                return this.oDMNField;
            }
            set
            {
                this.oDMNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Product
        {
            get
            {
                return this.productField;
            }
            set
            {
                this.productField = value;
            }
        }

        public int ProductID
        {
            get
            {
                return this.productIDField;
            }
            set
            {
                this.productIDField = value;
            }
        }

        public double Qty
        {
            get
            {
                return this.qtyField;
            }
            set
            {
                this.qtyField = value;
            }
        }

        public bool Rejected
        {
            get
            {
                return this.rejectedField;
            }
            set
            {
                this.rejectedField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public VanLogikDropItemLineImage[] RejectedImages
        {
            get
            {
                return this.rejectedImagesField;
            }
            set
            {
                this.rejectedImagesField = value;
            }
        }

        public double RejectedQty
        {
            get
            {
                return this.rejectedQtyField;
            }
            set
            {
                this.rejectedQtyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string RejectedReason
        {
            get
            {
                return this.rejectedReasonField;
            }
            set
            {
                this.rejectedReasonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Split
        {
            get
            {
                return this.splitField;
            }
            set
            {
                this.splitField = value;
            }
        }

        public int TimeStamp
        {
            get
            {
                return this.timeStampField;
            }
            set
            {
                this.timeStampField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    public class VanLogikDropItemLineImage
    {

        private byte[] imageField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary", IsNullable = true)]
        public byte[] Image
        {
            get
            {
                return this.imageField;
            }
            set
            {
                this.imageField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    public class VanLogikVanItem
    {

        private string vSCodeField;

        private string vSColourField;

        private string vSDescriptionField;

        private string vSEngineField;

        private double vSFuelField;

        private int vSMNField;

        private string vSManufactureField;

        private string vSRegNumberField;

        private string vSTypeField;

        private string vSYearField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VSCode
        {
            get
            {
                return this.vSCodeField;
            }
            set
            {
                this.vSCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VSColour
        {
            get
            {
                return this.vSColourField;
            }
            set
            {
                this.vSColourField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VSDescription
        {
            get
            {
                return this.vSDescriptionField;
            }
            set
            {
                this.vSDescriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VSEngine
        {
            get
            {
                return this.vSEngineField;
            }
            set
            {
                this.vSEngineField = value;
            }
        }

        public double VSFuel
        {
            get
            {
                return this.vSFuelField;
            }
            set
            {
                this.vSFuelField = value;
            }
        }

        public int VSMN
        {
            get
            {
                return this.vSMNField;
            }
            set
            {
                this.vSMNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VSManufacture
        {
            get
            {
                return this.vSManufactureField;
            }
            set
            {
                this.vSManufactureField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VSRegNumber
        {
            get
            {
                return this.vSRegNumberField;
            }
            set
            {
                this.vSRegNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VSType
        {
            get
            {
                return this.vSTypeField;
            }
            set
            {
                this.vSTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VSYear
        {
            get
            {
                return this.vSYearField;
            }
            set
            {
                this.vSYearField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    public class VanLogikVanCheckListItem
    {

        private string vCD_CheckDescriptionNotesField;

        private decimal vCD_ValueField;

        private bool vCD_YNField;

        private string vCL_CheckListTextField;

        private bool vCL_DisplayOnEndCheckScreenField;

        private bool vCL_DisplayOnStartCheckScreenField;

        private bool vCL_IsCompulsoryField;

        private int vCL_VCMNField;

        private int vCL_VCSMNField;

        private int vSMNField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCD_CheckDescriptionNotes
        {
            get
            {
                return this.vCD_CheckDescriptionNotesField;
            }
            set
            {
                this.vCD_CheckDescriptionNotesField = value;
            }
        }

        public decimal VCD_Value
        {
            get
            {
                return this.vCD_ValueField;
            }
            set
            {
                this.vCD_ValueField = value;
            }
        }

        public bool VCD_YN
        {
            get
            {
                return this.vCD_YNField;
            }
            set
            {
                this.vCD_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCL_CheckListText
        {
            get
            {
                return this.vCL_CheckListTextField;
            }
            set
            {
                this.vCL_CheckListTextField = value;
            }
        }

        public bool VCL_DisplayOnEndCheckScreen
        {
            get
            {
                return this.vCL_DisplayOnEndCheckScreenField;
            }
            set
            {
                this.vCL_DisplayOnEndCheckScreenField = value;
            }
        }

        public bool VCL_DisplayOnStartCheckScreen
        {
            get
            {
                return this.vCL_DisplayOnStartCheckScreenField;
            }
            set
            {
                this.vCL_DisplayOnStartCheckScreenField = value;
            }
        }

        public bool VCL_IsCompulsory
        {
            get
            {
                return this.vCL_IsCompulsoryField;
            }
            set
            {
                this.vCL_IsCompulsoryField = value;
            }
        }

        public int VCL_VCMN
        {
            get
            {
                return this.vCL_VCMNField;
            }
            set
            {
                this.vCL_VCMNField = value;
            }
        }

        public int VCL_VCSMN
        {
            get
            {
                return this.vCL_VCSMNField;
            }
            set
            {
                this.vCL_VCSMNField = value;
            }
        }

        public int VSMN
        {
            get
            {
                return this.vSMNField;
            }
            set
            {
                this.vSMNField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    public class VanLogikVanCheckItem
    {

        private byte[] driverSignatureField;

        private int vCBatteryField;

        private int vCBatteryConditionField;

        private string vCBatteryConditionTextField;

        private string vCBatteryTextField;

        private int vCBrakeFluidField;

        private string vCBrakeFluidTextField;

        private int vCBrakeLightsField;

        private string vCBrakeLightsTextField;

        private System.DateTime vCCheckStartTimeField;

        private int vCCoolantField;

        private string vCCoolantTextField;

        private int vCDippedBeamField;

        private string vCDippedBeamTextField;

        private int vCDriverMNField;

        private int vCDriverWiperField;

        private string vCDriverWiperTextField;

        private int vCDriversFrontTyreField;

        private string vCDriversFrontTyreTextField;

        private int vCDriversIndicatorField;

        private string vCDriversIndicatorTextField;

        private int vCDriversRearIndicatorField;

        private string vCDriversRearIndicatorTextField;

        private int vCDriversRearTyreField;

        private string vCDriversRearTyreTextField;

        private int vCDriversSideBodyLightsField;

        private string vCDriversSideBodyLightsTextField;

        private int vCDriversSideIndicatorField;

        private string vCDriversSideIndicatorTextField;

        private int vCDriversSideMirrorField;

        private string vCDriversSideMirrorTextField;

        private int vCFrontFogsField;

        private string vCFrontFogsTextField;

        private int vCFullBeamField;

        private string vCFullBeamTextField;

        private int vCHornField;

        private string vCHornTextField;

        private int vCMNField;

        private float vCMileageField;

        private int vCNumberPlateLampsField;

        private string vCNumberPlateLampsTextField;

        private int vCOilField;

        private string vCOilTextField;

        private int vCPassengerFrontTyreField;

        private string vCPassengerFrontTyreTextField;

        private int vCPassengerIndicatorField;

        private string vCPassengerIndicatorTextField;

        private int vCPassengerRearIndicatorField;

        private string vCPassengerRearIndicatorTextField;

        private int vCPassengerRearTyreField;

        private string vCPassengerRearTyreTextField;

        private int vCPassengerSideBodyLightsField;

        private string vCPassengerSideBodyLightsTextField;

        private int vCPassengerSideIndicatorField;

        private string vCPassengerSideIndicatorTextField;

        private int vCPassengerSideMirrorField;

        private string vCPassengerSideMirrorTextField;

        private int vCPassengerWiperField;

        private string vCPassengerWiperTextField;

        private int vCRearFogLampField;

        private string vCRearFogLampTextField;

        private int vCReverseLightsField;

        private string vCReverseLightsTextField;

        private int vCSideLampsField;

        private string vCSideLampsTextField;

        private int vCSpareTyreField;

        private string vCSpareTyreTextField;

        private int vCTailLightsField;

        private string vCTailLightsTextField;

        private int vCToolkitField;

        private string vCToolkitTextField;

        private int vCVSMNField;

        private int vCWasherFluidField;

        private string vCWasherFluidTextField;

        private int vCWindscreenField;

        private string vCWindscreenTextField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary", IsNullable = true)]
        public byte[] DriverSignature
        {
            get
            {
                return this.driverSignatureField;
            }
            set
            {
                this.driverSignatureField = value;
            }
        }

        public int VCBattery
        {
            get
            {
                return this.vCBatteryField;
            }
            set
            {
                this.vCBatteryField = value;
            }
        }

        public int VCBatteryCondition
        {
            get
            {
                return this.vCBatteryConditionField;
            }
            set
            {
                this.vCBatteryConditionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCBatteryConditionText
        {
            get
            {
                return this.vCBatteryConditionTextField;
            }
            set
            {
                this.vCBatteryConditionTextField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCBatteryText
        {
            get
            {
                return this.vCBatteryTextField;
            }
            set
            {
                this.vCBatteryTextField = value;
            }
        }

        public int VCBrakeFluid
        {
            get
            {
                return this.vCBrakeFluidField;
            }
            set
            {
                this.vCBrakeFluidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCBrakeFluidText
        {
            get
            {
                return this.vCBrakeFluidTextField;
            }
            set
            {
                this.vCBrakeFluidTextField = value;
            }
        }

        public int VCBrakeLights
        {
            get
            {
                return this.vCBrakeLightsField;
            }
            set
            {
                this.vCBrakeLightsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCBrakeLightsText
        {
            get
            {
                return this.vCBrakeLightsTextField;
            }
            set
            {
                this.vCBrakeLightsTextField = value;
            }
        }

        public System.DateTime VCCheckStartTime
        {
            get
            {
                return this.vCCheckStartTimeField;
            }
            set
            {
                this.vCCheckStartTimeField = value;
            }
        }

        public int VCCoolant
        {
            get
            {
                return this.vCCoolantField;
            }
            set
            {
                this.vCCoolantField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCCoolantText
        {
            get
            {
                return this.vCCoolantTextField;
            }
            set
            {
                this.vCCoolantTextField = value;
            }
        }

        public int VCDippedBeam
        {
            get
            {
                return this.vCDippedBeamField;
            }
            set
            {
                this.vCDippedBeamField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCDippedBeamText
        {
            get
            {
                return this.vCDippedBeamTextField;
            }
            set
            {
                this.vCDippedBeamTextField = value;
            }
        }

        public int VCDriverMN
        {
            get
            {
                return this.vCDriverMNField;
            }
            set
            {
                this.vCDriverMNField = value;
            }
        }

        public int VCDriverWiper
        {
            get
            {
                return this.vCDriverWiperField;
            }
            set
            {
                this.vCDriverWiperField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCDriverWiperText
        {
            get
            {
                return this.vCDriverWiperTextField;
            }
            set
            {
                this.vCDriverWiperTextField = value;
            }
        }

        public int VCDriversFrontTyre
        {
            get
            {
                return this.vCDriversFrontTyreField;
            }
            set
            {
                this.vCDriversFrontTyreField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCDriversFrontTyreText
        {
            get
            {
                return this.vCDriversFrontTyreTextField;
            }
            set
            {
                this.vCDriversFrontTyreTextField = value;
            }
        }

        public int VCDriversIndicator
        {
            get
            {
                return this.vCDriversIndicatorField;
            }
            set
            {
                this.vCDriversIndicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCDriversIndicatorText
        {
            get
            {
                return this.vCDriversIndicatorTextField;
            }
            set
            {
                this.vCDriversIndicatorTextField = value;
            }
        }

        public int VCDriversRearIndicator
        {
            get
            {
                return this.vCDriversRearIndicatorField;
            }
            set
            {
                this.vCDriversRearIndicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCDriversRearIndicatorText
        {
            get
            {
                return this.vCDriversRearIndicatorTextField;
            }
            set
            {
                this.vCDriversRearIndicatorTextField = value;
            }
        }

        public int VCDriversRearTyre
        {
            get
            {
                return this.vCDriversRearTyreField;
            }
            set
            {
                this.vCDriversRearTyreField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCDriversRearTyreText
        {
            get
            {
                return this.vCDriversRearTyreTextField;
            }
            set
            {
                this.vCDriversRearTyreTextField = value;
            }
        }

        public int VCDriversSideBodyLights
        {
            get
            {
                return this.vCDriversSideBodyLightsField;
            }
            set
            {
                this.vCDriversSideBodyLightsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCDriversSideBodyLightsText
        {
            get
            {
                return this.vCDriversSideBodyLightsTextField;
            }
            set
            {
                this.vCDriversSideBodyLightsTextField = value;
            }
        }

        public int VCDriversSideIndicator
        {
            get
            {
                return this.vCDriversSideIndicatorField;
            }
            set
            {
                this.vCDriversSideIndicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCDriversSideIndicatorText
        {
            get
            {
                return this.vCDriversSideIndicatorTextField;
            }
            set
            {
                this.vCDriversSideIndicatorTextField = value;
            }
        }

        public int VCDriversSideMirror
        {
            get
            {
                return this.vCDriversSideMirrorField;
            }
            set
            {
                this.vCDriversSideMirrorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCDriversSideMirrorText
        {
            get
            {
                return this.vCDriversSideMirrorTextField;
            }
            set
            {
                this.vCDriversSideMirrorTextField = value;
            }
        }

        public int VCFrontFogs
        {
            get
            {
                return this.vCFrontFogsField;
            }
            set
            {
                this.vCFrontFogsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCFrontFogsText
        {
            get
            {
                return this.vCFrontFogsTextField;
            }
            set
            {
                this.vCFrontFogsTextField = value;
            }
        }

        public int VCFullBeam
        {
            get
            {
                return this.vCFullBeamField;
            }
            set
            {
                this.vCFullBeamField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCFullBeamText
        {
            get
            {
                return this.vCFullBeamTextField;
            }
            set
            {
                this.vCFullBeamTextField = value;
            }
        }

        public int VCHorn
        {
            get
            {
                return this.vCHornField;
            }
            set
            {
                this.vCHornField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCHornText
        {
            get
            {
                return this.vCHornTextField;
            }
            set
            {
                this.vCHornTextField = value;
            }
        }

        public int VCMN
        {
            get
            {
                return this.vCMNField;
            }
            set
            {
                this.vCMNField = value;
            }
        }

        public float VCMileage
        {
            get
            {
                return this.vCMileageField;
            }
            set
            {
                this.vCMileageField = value;
            }
        }

        public int VCNumberPlateLamps
        {
            get
            {
                return this.vCNumberPlateLampsField;
            }
            set
            {
                this.vCNumberPlateLampsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCNumberPlateLampsText
        {
            get
            {
                return this.vCNumberPlateLampsTextField;
            }
            set
            {
                this.vCNumberPlateLampsTextField = value;
            }
        }

        public int VCOil
        {
            get
            {
                return this.vCOilField;
            }
            set
            {
                this.vCOilField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCOilText
        {
            get
            {
                return this.vCOilTextField;
            }
            set
            {
                this.vCOilTextField = value;
            }
        }

        public int VCPassengerFrontTyre
        {
            get
            {
                return this.vCPassengerFrontTyreField;
            }
            set
            {
                this.vCPassengerFrontTyreField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCPassengerFrontTyreText
        {
            get
            {
                return this.vCPassengerFrontTyreTextField;
            }
            set
            {
                this.vCPassengerFrontTyreTextField = value;
            }
        }

        public int VCPassengerIndicator
        {
            get
            {
                return this.vCPassengerIndicatorField;
            }
            set
            {
                this.vCPassengerIndicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCPassengerIndicatorText
        {
            get
            {
                return this.vCPassengerIndicatorTextField;
            }
            set
            {
                this.vCPassengerIndicatorTextField = value;
            }
        }

        public int VCPassengerRearIndicator
        {
            get
            {
                return this.vCPassengerRearIndicatorField;
            }
            set
            {
                this.vCPassengerRearIndicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCPassengerRearIndicatorText
        {
            get
            {
                return this.vCPassengerRearIndicatorTextField;
            }
            set
            {
                this.vCPassengerRearIndicatorTextField = value;
            }
        }

        public int VCPassengerRearTyre
        {
            get
            {
                return this.vCPassengerRearTyreField;
            }
            set
            {
                this.vCPassengerRearTyreField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCPassengerRearTyreText
        {
            get
            {
                return this.vCPassengerRearTyreTextField;
            }
            set
            {
                this.vCPassengerRearTyreTextField = value;
            }
        }

        public int VCPassengerSideBodyLights
        {
            get
            {
                return this.vCPassengerSideBodyLightsField;
            }
            set
            {
                this.vCPassengerSideBodyLightsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCPassengerSideBodyLightsText
        {
            get
            {
                return this.vCPassengerSideBodyLightsTextField;
            }
            set
            {
                this.vCPassengerSideBodyLightsTextField = value;
            }
        }

        public int VCPassengerSideIndicator
        {
            get
            {
                return this.vCPassengerSideIndicatorField;
            }
            set
            {
                this.vCPassengerSideIndicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCPassengerSideIndicatorText
        {
            get
            {
                return this.vCPassengerSideIndicatorTextField;
            }
            set
            {
                this.vCPassengerSideIndicatorTextField = value;
            }
        }

        public int VCPassengerSideMirror
        {
            get
            {
                return this.vCPassengerSideMirrorField;
            }
            set
            {
                this.vCPassengerSideMirrorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCPassengerSideMirrorText
        {
            get
            {
                return this.vCPassengerSideMirrorTextField;
            }
            set
            {
                this.vCPassengerSideMirrorTextField = value;
            }
        }

        public int VCPassengerWiper
        {
            get
            {
                return this.vCPassengerWiperField;
            }
            set
            {
                this.vCPassengerWiperField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCPassengerWiperText
        {
            get
            {
                return this.vCPassengerWiperTextField;
            }
            set
            {
                this.vCPassengerWiperTextField = value;
            }
        }

        public int VCRearFogLamp
        {
            get
            {
                return this.vCRearFogLampField;
            }
            set
            {
                this.vCRearFogLampField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCRearFogLampText
        {
            get
            {
                return this.vCRearFogLampTextField;
            }
            set
            {
                this.vCRearFogLampTextField = value;
            }
        }

        public int VCReverseLights
        {
            get
            {
                return this.vCReverseLightsField;
            }
            set
            {
                this.vCReverseLightsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCReverseLightsText
        {
            get
            {
                return this.vCReverseLightsTextField;
            }
            set
            {
                this.vCReverseLightsTextField = value;
            }
        }

        public int VCSideLamps
        {
            get
            {
                return this.vCSideLampsField;
            }
            set
            {
                this.vCSideLampsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCSideLampsText
        {
            get
            {
                return this.vCSideLampsTextField;
            }
            set
            {
                this.vCSideLampsTextField = value;
            }
        }

        public int VCSpareTyre
        {
            get
            {
                return this.vCSpareTyreField;
            }
            set
            {
                this.vCSpareTyreField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCSpareTyreText
        {
            get
            {
                return this.vCSpareTyreTextField;
            }
            set
            {
                this.vCSpareTyreTextField = value;
            }
        }

        public int VCTailLights
        {
            get
            {
                return this.vCTailLightsField;
            }
            set
            {
                this.vCTailLightsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCTailLightsText
        {
            get
            {
                return this.vCTailLightsTextField;
            }
            set
            {
                this.vCTailLightsTextField = value;
            }
        }

        public int VCToolkit
        {
            get
            {
                return this.vCToolkitField;
            }
            set
            {
                this.vCToolkitField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCToolkitText
        {
            get
            {
                return this.vCToolkitTextField;
            }
            set
            {
                this.vCToolkitTextField = value;
            }
        }

        public int VCVSMN
        {
            get
            {
                return this.vCVSMNField;
            }
            set
            {
                this.vCVSMNField = value;
            }
        }

        public int VCWasherFluid
        {
            get
            {
                return this.vCWasherFluidField;
            }
            set
            {
                this.vCWasherFluidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCWasherFluidText
        {
            get
            {
                return this.vCWasherFluidTextField;
            }
            set
            {
                this.vCWasherFluidTextField = value;
            }
        }

        public int VCWindscreen
        {
            get
            {
                return this.vCWindscreenField;
            }
            set
            {
                this.vCWindscreenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VCWindscreenText
        {
            get
            {
                return this.vCWindscreenTextField;
            }
            set
            {
                this.vCWindscreenTextField = value;
            }
        }
    }
}
