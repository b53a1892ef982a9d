/*
 * Enumerations shared across the program: log file kinds, display-controller settings and their
 * real-time parameter keys, card-discovery states, probe feedback fields, and the OS architecture
 * code that D3DRenderer uses to pick a DLL. Most members have explicit values, so the numbers stay
 * fixed if members are reordered. PointData wraps a single int.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// Declared outside the Zenrotro namespace, so it is used without a namespace prefix.
/// </summary>
public enum LogFile
{
    Trace = 0,
    Error = 1,
    SQL = 2,
    SQLError = 3
}

namespace Zenrotro
{
    /// <summary>
    /// Each value equals the scan ratio in its name, so casting to int gives the ratio directly;
    /// StaticScan is 1.
    /// </summary>
    public enum EN_ScanMode
    {
        StaticScan = 1,
        Scan2 = 2,
        Scan4 = 4,
        Scan8 = 8,
        Scan16 = 16
    }

    public enum EN_DisplayMode
    {
        TextPriority = 0,
        ImagePriority =1
    }

    /// <summary>
    /// Keys are numbered explicitly and without gaps from 0 to 55, so a new key takes 56.
    /// </summary>
    public enum EN_RealTimeParameters
    {
        ModuleType = 0,
        ScreenCTRL = 1,
        SmartSettingState=2,
        ModuleHeight = 3,
        ModuleWidth = 4,
        DataPolarity = 5,
        OEPolarity = 6,
        DecodingMode = 7,
        SignalOutput= 8,
        SignalColor = 9,
        ScanCheck = 10,
        ScanMode = 11,
        LookupTableSetting = 12,
        Brightness = 13,
        Frequency = 14,
        HighDutyCycleSetting = 15,
        Gradation = 16,
        DisplayMode = 17,
        GamaData = 18,
        RedCorrection = 19,
        GreenCorrection = 20,
        BlueCorrection = 21,
        BlankingTime = 22,//死灯时间
        DSignalExtended = 23,//译码信号扩展
        RGB20 = 24,//解码信号为位移寄存器
        ScreenWidth = 25,
        ScreenHeight= 26,
        X = 27,
        Y = 28,
        Width = 29,
        Height = 30,
        FpgaVersion = 31,
        PlotState = 32,
        RgbGroup = 33,
        ColourTemperature= 34,
        BrightnessValue = 35,
        CellScanRow = 36,
        CtrlColMax = 37,
        UnitBoardWidth = 38,
        UnitBoardHeight = 39,
        REAL_TIME_PARA_HW_PVH = 40,
        REAL_TIME_PARA_HW_REFRESH = 41,
        // 智能设置 (smart-setting wizard) keys
        PCIndicatorTest = 42,
        ScanLine = 43,
        ScanType = 44,
        ScanController = 45,
        InitCard = 46,
        OneChanleRgbRowHeadh = 47,
        CoordinateNumber = 48,
        IsScanLine = 49,
        DataA = 50,
        OE_A = 51,
        ChanleNub = 52,
        TablePiont = 53,
        ColorChanleSetting = 54,
        ColorChanleSelect = 55,
    }

    public enum EN_DataPolarity
    {
        LowEffective = 0,
        HighEffective = 1,
    }

    public enum EN_OEPolarity
    {
        LowEffective = 0,
        HighEffective = 1,
    }

    public enum EN_DecodingMode//译码模式
    {
        NoDecoding = 0,
        Decoder138 = 1,
    }

    public enum EN_ScreenType
    {
        RealPixelFullColor = 0, 
        SingleColor = 1,
        FullColorVirtual = 2
    }

    public enum EN_ScreenCTRL
    {
        ScreenOff = 0,
        ScreenOn = 1,
    }

    /// <summary>
    /// The values are the single bits 1, 2, 4 and 8, so outputs can be combined with OR, though no
    /// Flags attribute is applied.
    /// </summary>
    public enum EN_SignalOutput
    {
        SignalOutput0 = 0x01,
        SignalOutput1 = 0x02,
        SignalOutput2 = 0x04,
        SignalOutput3 = 0x08
    }

    public enum EN_ScanCheck
    {
        MultipleRGB = 0,
        SingleRGB = 1,
    }

    public enum EN_SmartSettingState
    {
        NormalMode = 0,
        SmartSettingMode = 1,
    }

    /// <summary>
    /// From 1 upward, ordinal n stands for 2^(n+1) levels: Gradation4 is 1 and Gradation65536 is
    /// 15. Gradation0 is 0.
    /// </summary>
    public enum EN_Gradation
    {
        Gradation0 = 0,
        Gradation4 = 1,
        Gradation8 = 2,
        Gradation16 = 3,
        Gradation32 = 4,
        Gradation64 = 5,
        Gradation128 = 6,
        Gradation256 = 7,
        Gradation512 = 8,
        Gradation1024 = 9,
        Gradation2048 = 10,
        Gradation4096 = 11,
        Gradation8192 = 12,
        Gradation16384 = 13,
        Gradation32768 = 14,
        Gradation65536 = 15
    }

    public enum EN_ProbeCardFeedback
    {
        Version = 0,
        FeedbackX = 1,
        FeedbackY = 2,
        FeedbackWidth = 3,
        FeedbackHeight = 4
    }

    public enum EN_FindCardState
    { 
        Initing = 0,
        ForceFindingCard = 1,
        FindingCard = 2,
        CheckingCard=3,
        ReadCardInfo=4
    }

    public enum EN_RGB20
    {
        NoRGB20=0,
        UseRGB20=1,
    }

    public enum EN_DSignalExtended
    {
        NoDSignalExtended = 0,
        UseDSignalExtended = 1,
    }

    public struct PointData
    {
        public int data;
    }

    /// <summary>
    /// D3DRenderer branches only on OS_Bit32 and OS_64Bit, so every other member makes its calls
    /// no-ops.
    /// </summary>
    public enum EN_OSBitInfo
    {
        OS_Bit32=0,
        OS_MIPS=1,
        OS_Alpha=2,
        OS_PowerPC=3,
        OS_Itanium=4,
        OS_64Bit=5,
        OS_Unkown=6
    }
}
