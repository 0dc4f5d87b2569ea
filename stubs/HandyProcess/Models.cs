// Stand-in for the maker's device library: connection, work-order, hardware-parameter and label-variable models.
using System.Collections.Generic;
using System.ComponentModel;

namespace HandyProcess
{
    /// <summary>How a device is reached.</summary>
    public enum ProtocolType
    {
        Serial,
        Tcp
    }

    /// <summary>Connection settings of one device (reader or PLC).</summary>
    public class ProtocolModel
    {
        public bool Enable { get; set; }
        public ProtocolType Type { get; set; }
        public string ComPort { get; set; }
        public int Baudrate { get; set; }
        public string IPAdress { get; set; }
        public int IPPort { get; set; }

        public static ProtocolModel GetPresets()
        {
            return new ProtocolModel
            {
                Enable = true,
                Type = ProtocolType.Tcp,
                IPAdress = "127.0.0.1",
                IPPort = 9100,
                ComPort = "COM1",
                Baudrate = 9600
            };
        }

        internal ProtocolModel Copy()
        {
            return (ProtocolModel)MemberwiseClone();
        }
    }

    /// <summary>The work order (picking task) being sorted.</summary>
    public class WorkOrderModel
    {
        public string OrderNo { get; set; }
        public string BatchNo { get; set; }
        public string PRODUCT_ID { get; set; }
        public string AdditionalFields1 { get; set; }
        public string OtherAttribute { get; set; }
        public int Lv1GradePackageNumbers { get; set; }
    }

    public enum EAddrType
    {
        [Description("D寄存器")]
        D,
        [Description("M继电器")]
        M
    }

    /// <summary>One PLC register/relay parameter.</summary>
    public class PLCParameter
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public int Value { get; set; }
        public EAddrType AddrType { get; set; }
        public string Description { get; set; }
    }

    /// <summary>One parameter of the reader's controller board.</summary>
    public class SCMParameter
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Address { get; set; }
        public int Value { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A named group of hardware parameters.</summary>
    public class HardwareModel
    {
        public string Name { get; set; }
        public string Data { get; set; }
        public List<PLCParameter> PLCParameters { get; set; } = new List<PLCParameter>();
        public List<SCMParameter> SCMParameters { get; set; } = new List<SCMParameter>();

        public static HardwareModel GetPresets(string name)
        {
            return new HardwareModel
            {
                Name = name,
                Data = name,
                PLCParameters = new List<PLCParameter>
                {
                    new PLCParameter { Id = "1", Name = "分拣速度", Address = "D100", Value = 60, AddrType = EAddrType.D, Description = "输送线速度(米/分钟)" },
                    new PLCParameter { Id = "2", Name = "剔除延时", Address = "D102", Value = 500, AddrType = EAddrType.D, Description = "剔除动作延时(毫秒)" },
                    new PLCParameter { Id = "3", Name = "分拣延时", Address = "D104", Value = 300, AddrType = EAddrType.D, Description = "通道分拣动作延时(毫秒)" },
                    new PLCParameter { Id = "4", Name = "报警输出", Address = "M10", Value = 0, AddrType = EAddrType.M, Description = "1-输出报警" }
                },
                SCMParameters = new List<SCMParameter>
                {
                    new SCMParameter { Id = "1", Name = "触发模式", Address = 0x10, Value = 1, Description = "0-连续读取,1-外部触发" },
                    new SCMParameter { Id = "2", Name = "读取超时", Address = 0x11, Value = 200, Description = "单次读取超时(毫秒)" },
                    new SCMParameter { Id = "3", Name = "同码间隔", Address = 0x12, Value = 1000, Description = "相同条码重复输出间隔(毫秒)" }
                }
            };
        }

        public static List<HardwareModel> GetPresetsList()
        {
            return new List<HardwareModel> { GetPresets("Default") };
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A variable printed on the box label.</summary>
    public class PrinterVariable
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }

        public static PrinterVariable[] GetPresets()
        {
            return new[]
            {
                new PrinterVariable { Name = "箱码", Value = "", Description = "箱标签条码" },
                new PrinterVariable { Name = "箱号", Value = "", Description = "箱序号" },
                new PrinterVariable { Name = "血浆数量", Value = "", Description = "箱内血浆袋数" },
                new PrinterVariable { Name = "日期", Value = "", Description = "装箱日期" }
            };
        }
    }
}
