using System.ComponentModel;
using System.Runtime.Serialization;

namespace qualelia.Capture.MachineVision
{
    [DataContract]
    public enum MVGeneralStatus
    {
        [EnumMember] [Description("Invalid")]
        Invalid = 0,
        [EnumMember] [Description("Unloaded")]
        Unloaded,
        [EnumMember] [Description("Loading")]
        Loading,
        [EnumMember] [Description("Unloading")]
        Unloading,
        [EnumMember] [Description("Loaded")]
        Loaded,
        [EnumMember] [Description("Error")]
        Error
    }

    [DataContract]
    [TypeConverter(typeof(EnumLocalizedDescriptionConverter))]
    public enum MVProgramStatus
    {
        [EnumMember] [Description("Invalid")]
        Invalid = 0,
        [EnumMember] [Description("Stopped")]
        Stopped,
        [EnumMember] [Description("Starting")]
        Starting,
        [EnumMember] [Description("Stopping")]
        Stopping,
        [EnumMember] [Description("Running")]
        Running,
        [EnumMember] [Description("Error")]
        Error
    }

    [DataContract]
    public enum ModuleType
    {
        [EnumMember]
        Invalid = 0,
        [EnumMember]
        VideoInput,
        [EnumMember]
        PDAInput,
        [EnumMember]
        HalconProgram,
        [EnumMember]
        VideoOutput,
        [EnumMember]
        PDAOutput,
        [EnumMember]
        DATOutput
    }

    [DataContract]
    [System.Flags]
    [TypeConverter(typeof(EnumLocalizedDescriptionConverter))]
    public enum HalconProcedureType : ushort
    {
        [EnumMember] [Description("Invalid")]
        Invalid        = ((ushort)0),               // Invalid program.
        [EnumMember] [Description("Initialization")]
        Initialization = ((ushort)(1u << 0)), // Bit 0: When set, the program stays after program execution and will not be reset.
        [EnumMember] [Description("Main")]
        Main           = ((ushort)(1u << 1)), // Bit 1: When set, the program will be executed each time, on frame based events.
        [EnumMember] [Description("Cleanup")]
        Cleanup        = ((ushort)(1u << 2))  // Bit 2: When set, the program will execute at unload of the programming. The program will also be reset during execution of a new program.
    }

    [DataContract]
    [TypeConverter(typeof(EnumDescriptionConverter))]
    public enum MVPdaDataType
    {
        [EnumMember] [Description("Invalid")]
        Invalid = 0,
        [EnumMember] [Description("BOOLEAN")]
        BOOLEAN = 1, // 8 bit
        [EnumMember] [Description("BYTE")]
        BYTE,        // 8 bit
        [EnumMember] [Description("INT")]
        INT,         // 16 bit
        [EnumMember] [Description("DINT")]
        DINT,        // 32 bit
        [EnumMember] [Description("FLOAT")]
        FLOAT,       // 32 bit
        [EnumMember] [Description("STRING")]
        STRING       // 100 byte
    }
}
