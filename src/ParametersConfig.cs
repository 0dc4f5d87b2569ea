/*
 * Holds the program's adjustable settings as one object: per-channel storage codes and names,
 * work-order data, protocol and hardware presets, company and line codes, upload interface
 * settings, duplicate-check limits, code-level association switches and per-channel data types.
 * Members are public fields or auto-properties, most with inline initializers, and most properties
 * carry Category and Description metadata from System.ComponentModel. The constructor body runs
 * after every initializer and then calls ApplyDefaultPropertyValues from the base settings type,
 * so anything that call assigns replaces the inline values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using HandyModule;
using MidaRel.Enums;

namespace MidaRel
{
    /// <summary>
    /// Passes its own type to SettingsBase, so members inherited from the base work with
    /// ParametersConfig itself.
    /// </summary>
    public class ParametersConfig : SettingsBase<ParametersConfig>
    {
        /// <summary>
        /// 操作人。
        /// </summary>
        [Category("WorkOrder")]
        [Description("操作人。")]
        public string Operator;

        /// <summary>
        /// 通道1库房。
        /// </summary>
        [Category("WorkOrder"), Description("通道1库房。")]
        public string Storage1;

        //通道1库房名称
        public string StorageName1;
        /// <summary>
        /// 通道2库房。
        /// </summary>
        [Category("WorkOrder"), Description("通道2库房。")]
        public string Storage2;

        /// <summary>
        /// Channels 1 to 6 each pair a storage code with a name field. The name fields carry no
        /// attributes and start null.
        /// </summary>
        public string StorageName2;
        /// <summary>
        /// 通道3库房。
        /// </summary>
        [Category("WorkOrder"), Description("通道3库房。")]
        public string Storage3;

        public string StorageName3;
        /// <summary>
        /// 通道4库房。
        /// </summary>
        [Category("WorkOrder"), Description("通道4库房。")]
        public string Storage4;

        public string StorageName4;

        /// <summary>
        /// 通道5库房。
        /// </summary>
        [Category("WorkOrder"), Description("通道5库房。")]
        public string Storage5;

        public string StorageName5;

        /// <summary>
        /// 通道6库房。
        /// </summary>
        [Category("WorkOrder"), Description("通道6库房。")]
        public string Storage6;

        public string StorageName6;

        /// <summary>
        /// Created here, so WorkOrder is non-null after construction unless code later assigns
        /// null.
        /// </summary>
        public HandyProcess.WorkOrderModel WorkOrder = new HandyProcess.WorkOrderModel();

        /// <summary>
        /// Each entry is a colon-separated ratio string. The defaults hold one three-part ratio and
        /// one two-part ratio.
        /// </summary>
        [Category("WorkOrder"), Description("自定义产品包装比例。")]
        public string[] ProductScales { get; set; } = { "100:10:1", "10:1" };

        [Category("WorkOrder"), Description("操作人集合。")]
        public string[] Operators { get; set; } = { "分拣设备" };

        /// <summary>
        /// PmSBC and PmPLC are each filled by a separate GetPresets call.
        /// </summary>
        public HandyProcess.ProtocolModel PmSBC { get; set; } = HandyProcess.ProtocolModel.GetPresets();

        public HandyProcess.ProtocolModel PmPLC { get; set; } = HandyProcess.ProtocolModel.GetPresets();
        /// <summary>
        /// Unlike the neighbouring properties, these are public fields. Tools that list members
        /// through TypeDescriptor read properties only, so they skip these fields.
        /// </summary>
        public bool Printer12Lv2Enable = true;
        public string Printer12Lv2Name = "";
        public string Printer12Lv2Mode = "";
        /// <summary>
        /// Filled from the hardware preset list when the object is constructed.
        /// </summary>
        public List<HandyProcess.HardwareModel> HardwareList = HandyProcess.HardwareModel.GetPresetsList();
        /// <summary>
        /// Uses the same "Default" key that DefaultPara passes to GetPresets below.
        /// </summary>
        public string SelectedData = "Default";
        /// <summary>
        /// Has no initializer, so it starts false.
        /// </summary>
        [Category("Devices"), Description("保存设置后是否重启软件。")]
        public bool ReStartEnable { get; set; }

        /// <summary>
        /// Of the four level-pair switches, only Lv1Lv2Enable and Lv4Lv5Enable default to true.
        /// Lv2Lv3Enable and Lv3Lv4Enable start false.
        /// </summary>
        [Category("Modules"), Description("一级二级关联启用状态。")]
        public bool Lv1Lv2Enable { get; set; } = true;

        [Category("Modules"), Description("四级五级关联启用状态。")]
        public bool Lv4Lv5Enable { get; set; } = true;

        [Category("Information"), Description("公司代码。")]
        public string CompanyCode { get; set; } = "C01";

        [Category("Information"), Description("工厂代码。")]
        public string FactoryCode { get; set; } = "GC01";
        

        [Category("Information"), Description("工厂名称。")]
        public string FactoryName { get; set; } = "";

        [Category("Information"), Description("车间代码。")]
        public string ShopCode { get; set; } = "CJ01";

        [Category("Information"), Description("产线代码。")]
        public string LineCode { get; set; } = "CX01";

        /// <summary>
        /// Together with Token, this is one of the two Interface-category settings.
        /// </summary>
        [Category("Interface"), Description("数据上传地址。")]
        public string WebserviceUrl { get; set; } = "http://mcs.example";

        [Category("Interface"), Description("数据上传地址。")]
        public string Token { get; set; } = "routing";

        [Category("Hardware"), Description("默认参考参数。")]
        public HandyProcess.HardwareModel DefaultPara { get; set; } = HandyProcess.HardwareModel.GetPresets("Default");

        /// <summary>
        /// With the defaults, the memory limit of 501000 exceeds the history limit of 500000 by
        /// 1000, which is ten times the temporary limit of 100.
        /// </summary>
        [Category("Validation Rules"), Description("重码验证临时队列最大数量。")]
        public int CheckLinRecords { get; set; } = 100;

        [Category("Validation Rules"), Description("重码验证历史队列最大数量。")]
        public int CheckMinRecords { get; set; } = 500000;

        [Category("Validation Rules"), Description("重码验证内存队列最大数量。")]
        public int CheckMaxRecords { get; set; } = 501000;

        [Category("Validation Rules"), Description("启用一级码重码验证功能。")]
        public bool Lv1CheckEnable { get; set; } = true;

        /// <summary>
        /// The level-1 settings (prefix, split character '/', length 20) match the level-2 defaults
        /// below value for value.
        /// </summary>
        [Category("Validation Rules"), Description("一级码网址前缀。")]
        public string Lv1ReplaceURL { get; set; } = "127.0.0.1";

        [Category("Validation Rules"), Description("一级码分割字符。")]
        public char Lv1SplitChar { get; set; } = '/';
        [Category("Validation Rules"), Description("一级码长度。")]
        public int Lv1CodeLength { get; set; } = 20;

        [Category("Validation Rules"), Description("启用二级码重码验证功能。")]
        public bool Lv2CheckEnable { get; set; } = true;

        [Category("Validation Rules"), Description("二级码网址前缀。")]
        public string Lv2ReplaceURL { get; set; } = "127.0.0.1";

        [Category("Validation Rules"), Description("二级码分割字符。")]
        public char Lv2SplitChar { get; set; } = '/';

        [Category("Validation Rules"), Description("二级码长度。")]
        public int Lv2CodeLength { get; set; } = 20;

        /// <summary>
        /// Has no initializer, so it starts false.
        /// </summary>
        [Category("Modules"), Description("二级三级关联启用状态。")]
        public bool Lv2Lv3Enable { get; set; }

        [Category("Modules"), Description("三级四级关联启用状态。")]
        public bool Lv3Lv4Enable { get; set; }

        /// <summary>
        /// Channels 1 to 4 start on the PlasmaSorting member with the matching number.
        /// </summary>
        [Category("Validation Rules"), Description("通道1调浆类型。")]
        public EGroupDataType GroupDataType1 { get; set; } = EGroupDataType.PlasmaSorting1;
        [Category("Validation Rules"), Description("通道2调浆类型。")]
        public EGroupDataType GroupDataType2 { get; set; } = EGroupDataType.PlasmaSorting2;
        [Category("Validation Rules"), Description("通道3调浆类型。")]
        public EGroupDataType GroupDataType3 { get; set; } = EGroupDataType.PlasmaSorting3;
        [Category("Validation Rules"), Description("通道4调浆类型。")]
        public EGroupDataType GroupDataType4 { get; set; } = EGroupDataType.PlasmaSorting4;
        /// <summary>
        /// Channels 5 and 6 have no initializer, so they start at the enum's zero value.
        /// </summary>
        [Category("Validation Rules"), Description("通道5调浆类型。")]
        public EGroupDataType GroupDataType5 { get; set; }
        [Category("Validation Rules"), Description("通道6调浆类型。")]
        public EGroupDataType GroupDataType6 { get; set; }

        /// <summary>
        /// Has no initializer, so it starts false.
        /// </summary>
        [Category("Modules"), Description("生产计数功能启用钻沟通。")]
        public bool QuantityEnable { get; set; }

        /// <summary>
        /// The default printer variables come from the preset array.
        /// </summary>
        [Category("Printer"), Description("打印机变量配置。")]
        public HandyProcess.PrinterVariable[] PrinterVariables { get; set; } = HandyProcess.PrinterVariable.GetPresets(); 
        /// <summary>
        /// 通道1浆料数据类型。
        /// </summary>
        [Category("Validation Rules"), Description("通道1血浆类型。")]
        public EPlasmaDataType PlasmaDataType1 { get; set; } 
        /// <summary>
        /// 通道2浆料数据类型。
        /// </summary>
        [Category("Validation Rules"), Description("通道2血浆类型。")]
        public EPlasmaDataType PlasmaDataType2 { get; set; } 
        /// <summary>
        /// 通道3浆料数据类型。
        /// </summary>
        [Category("Validation Rules"), Description("通道3血浆类型。")]
        public EPlasmaDataType PlasmaDataType3 { get; set; } 
        /// <summary>
        /// 通道4浆料数据类型。
        /// </summary>
        [Category("Validation Rules"), Description("通道4血浆类型。")]
        public EPlasmaDataType PlasmaDataType4 { get; set; }
        /// <summary>
        /// 通道5浆料数据类型。
        /// </summary>
        [Category("Validation Rules"), Description("通道5血浆类型。")]
        public EPlasmaDataType PlasmaDataType5 { get; set; }
        /// <summary>
        /// 通道6浆料数据类型。
        /// </summary>
        [Category("Validation Rules"), Description("通道6血浆类型。")]
        public EPlasmaDataType PlasmaDataType6 { get; set; } 

        /// <summary>
        /// The property has no initializer, so it starts false. The DefaultValue(true) attribute
        /// only changes the value if the constructor's ApplyDefaultPropertyValues call applies it.
        /// </summary>
        [Category("Paths"), Description("失败图片保存。"), DefaultValue(true)]
        public bool FailPictureEnable { get; set; }

        /// <summary>
        /// DefaultValue(false) matches the value a bool starts with, so this property reads false
        /// whether or not that attribute is applied.
        /// </summary>
        [Category("Sound"), Description("启用/禁用自定义提示声音。"), DefaultValue(false)]
        public bool UseCustomTipsSound { get; set; }
        
        /// <summary>
        /// Field and property initializers run before this body, so they are already set when the
        /// call below runs.
        /// </summary>
        public ParametersConfig()
        {
            // Runs last during construction, so any values it writes take the place of the
            // initializer values above.
            this.ApplyDefaultPropertyValues();
        }
    }
}
