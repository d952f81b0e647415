/*
 * Names fixed integer positions inside two GUI image strips, and each strip is fetched by its
 * resource key through AssemblyStreamHelper.GetGuiImageStrip. A caller reads the Image property of
 * a class to get its strip, then uses a constant from QualeliaPdaModuleImages to pick one icon
 * within the module strip. The constants are compile-time ints, so C# copies their values into the
 * code of every caller, and a changed value only takes effect there after that code is recompiled.
 * The values have gaps and several names share one value, so neither the declaration order nor the
 * number of constants tells where an icon sits. The XPact tree strip has no named positions here.
 */
namespace qualelia
{
	public static partial class Icons
	{
		public static partial class Gui
		{
			public static partial class Strips
			{
				/// <summary>
				/// Pairs the module icon strip with named indices into it, and an index taken from
				/// here only means something against this class's Image. Nothing here checks an
				/// index against the size of the strip, so a wrong number only shows up where a
				/// caller draws with it.
				/// </summary>
				public static class QualeliaPdaModuleImages
				{
					/// <summary>
					/// Get list "qualelia_pda_module_images"
					/// </summary>
					public static System.Drawing.Image Image
					{
						get
						{
							// The getter passes the same literal key on every read and keeps no
							// state of its own between calls.
							return AssemblyStreamHelper.GetGuiImageStrip("qualelia_pda_module_images");
						}
					}

					/// <summary>
					/// Analog and Digital take 0 and 1, and no constant uses 3. Any strip position
					/// without a name in this class can only be reached by its raw number.
					/// </summary>
					public const int Analog = 0;
					public const int Digital = 1;
					public const int Group = 2;
					public const int FobEmptyIn = 4;
					public const int FobDDefaultIn = 5;
					public const int FobM = 6;
					public const int FobF = 7;
					public const int Dummy = 8;
					public const int qualeliaPADU8 = 9;
					public const int qualeliaPADU16 = 10;
					public const int qualeliaPADU32 = 11;
					/// <summary>
					/// From GeneralModule to Error the values step by two (13, 15, 17, 19, 21, 23),
					/// which leaves 14, 16, 18, 20 and 22 without a name.
					/// </summary>
					public const int GeneralModule = 13;
					public const int VIP = 15;
					public const int TCP = 17;
					public const int Sisteam = 19;
					public const int Modbus = 21;
					public const int Error = 23;
					public const int General = 26;
					public const int qualeliaPADU8O = 28;
					public const int FOBAlarm = 29;
					public const int qualeliaNet750BM = 30;
					public const int qualeliaDAQs = 31;
					public const int OPCClient = 32;
					public const int Expression = 33;
					public const int FobEmptyOut = 34;
					public const int FobOut = 35;
					public const int qualeliaLinkSM128 = 37;
					public const int qualeliaBMDPM64 = 38;
					public const int qualeliaBMDDCSM = 39;
					public const int qualeliaLinkSM64 = 40;
					public const int qualeliaLinkSM64SD16 = 41;
					public const int qualeliaBMSLM = 42;
					public const int TcpText = 43;
					public const int Serial = 44;
					public const int TextCreator = 45;
					/// <summary>
					/// Text, SerialText and TechnoString all equal 46, so all three draw the same
					/// icon. Changing one of them separates it from the other two, and 47 stays
					/// unnamed.
					/// </summary>
					public const int Text = 46;
					public const int SerialText = 46;
					public const int TechnoString = 46;
					public const int TechnoSection = 48;
					public const int PCMCIA = 49;
					public const int Connector = 50;
					public const int FileText = 51;
					public const int ErrorMsg = 52;
					public const int WarningMsg = 53;
					public const int InfoMsg = 54;
					public const int DebugMsg = 55;		
					public const int Running = 59;
					public const int Stopped = 60;
					public const int Module = 62;
					public const int ReflectiveMemory = 63;
					public const int L2B = 64;
					public const int S7Request = 65;
					public const int FobFastEmptyIn = 66;
					public const int FobFastItf = 67;
					public const int FOBFast = 68;
					public const int qualeliaDIG40 = 69;		
					public const int DGM200P = 71;
					public const int HPCiRequest = 72; 
					public const int HPCiLite = 75;
					public const int ScramNetText = 76;
					public const int L2BIO = 78;		 
					public const int TdcSdData = 79;
					public const int TdcSdLite = 81;	
					public const int TdcSdRequest = 82;
					public const int EthernetIP = 83;
					public const int PcLink	= 85;				
					public const int S7Analyzer = 86;
					public const int S7Xplorer = 87;
					public const int S7XplorerPCCP = 88;
					public const int RawEthernet = 90;		
					public const int Simotion = 91;	
					public const int SimotionUDP = 92;
					public const int DPMS = 93;	
					public const int qualeliaPACO4 = 94;
					public const int OpcServer = 95;
					/// <summary>
					/// The XPact icons here sit at 96, 97, 99, 108 and 109 of the module strip.
					/// These numbers do not index the separate XPact tree strip declared further
					/// down.
					/// </summary>
					public const int XPact = 96;
					public const int XPactData = 97;	
					public const int XPactEmpty = 99;
					public const int ProfinetController = 100;		
					public const int SerialInactive = 102;
					public const int ModbusServer = 103;
					public const int qualeliaPADU8M = 104;				
					public const int qualeliaPADU8ICP = 105;	
					public const int qualeliaPADU16M = 106;
					public const int XPactLite = 108;		
					public const int XPactRequest = 109;	
					public const int FM458Request = 110;			
					public const int EGD = 111;		
					public const int Vector = 112;
					/// <summary>
					/// VideoHMI and qualeliaCaptureHMI share index 114, just as Video and
					/// qualeliaCapture share 115 below. Keep each pair equal if they should stay
					/// alike.
					/// </summary>
					public const int VideoHMI = 114;
					public const int qualeliaCaptureHMI = 114;
					public const int qualeliaCapture = 115;
					public const int UnicastUDP = 117;
					/// <summary>
					/// Video is declared out of numeric order, after UnicastUDP at 117. Its value
					/// repeats qualeliaCapture at 115 and does not follow its neighbours.
					/// </summary>
					public const int Video = 115;
					public const int Camera = 118;
					public const int S7TCP = 120;
					public const int MMC = 121;
					public const int Playback = 122;
					public const int GCOM = 123;
					public const int OpenPCS = 125;
					public const int ANX = 126;
					public const int ABEthernet = 127;
					public const int PLC5 = 128;
					public const int GenericTCP = 129;
					public const int FobMOut = 130;
					public const int Fox32 = 131;
					public const int LO5 = 132;
					public const int QPanel = 133;
					public const int FobDig512 = 134;
					public const int Trigger = 135;
					public const int FobFastFlex = 136;
					public const int ElectricStar = 137;
					public const int ElectricDelta = 138;
					public const int ElectricSingle = 139;
					public const int TcpUdp = 140;
					public const int MSeCat = 141;
					public const int PaduSIT16 = 142;
					public const int PaduSIT16Cpu = 143;
					public const int FlexGeneric = 145;				
					public const int CAN = 146;
					public const int PaduSIT16AI = 147;
					public const int PaduSIT16DI = 148;
					public const int PaduSIT16ICP = 149;
					public const int PaduSIT16Software = 150;
					public const int DDCS = 151;
					public const int PaduSCM = 152;
					public const int PaduSCMCpu = 153;
					public const int SiLink = 154;
					public const int DPMSRedundant = 155;
					/// <summary>
					/// Modbus, ModbusServer and ModbusClient use 21, 103 and 156, so related names
					/// are not grouped by value, and each one must be looked up by name.
					/// </summary>
					public const int ModbusClient = 156;
					public const int Slc500 = 157;
					/// <summary>
					/// Slc500 at 157 is followed directly by File at 163, so 158 to 162 have no
					/// name in this class.
					/// </summary>
					public const int File = 163;
					public const int InfoField = 164;
					public const int VME = 165;
					public const int Inspectra = 166;
					public const int LinkEmbedded = 169;
					public const int OpenFolder = 170;
					public const int BachmannM1 = 171;
					public const int InSpectraItf = 172;
					public const int SyncModule = 173;
					public const int Padu4AIU = 174;
					public const int UCO = 179;
					public const int Email = 183;
					public const int SendMail = 184;
					public const int MailMultiple = 185;
					public const int FobDFlex = 187;
					public const int FobD32Mbit = 188;
					public const int DpmsSniffer = 189;
					public const int DpmsSnifferRedundant = 190;
					public const int DpmsActiveSlave = 191;
					public const int DpmsSnifferDecoder = 192;
					public const int S7200 = 194;
					public const int CodesysV3 = 195;
					public const int CodesysV2 = 196;
					public const int qualeliaVisionV2 = 198;
					public const int PaduD8AIU = 199;
					public const int PaduD8AII = 200;
					public const int LogoAnalyzer = 201;
					public const int HipacRequest = 202;          
					public const int UniversalCM = 203;
					public const int InspectraFan = 204;
					public const int S7AnaRedundant = 205;
					public const int S7RequestRedundant = 206;
					public const int qualeliaClock = 207;
					public const int Sigmatek = 208;
					public const int PQU = 209;
					public const int PQUBasic = 210;
					public const int PQUSpectrum = 212;
					public const int PQUPower = 213;
					public const int PQUAggregation = 214;
					public const int PQUStandard = 215;
					public const int PQUPhasor = 216;
					public const int IEC61850 = 217;
					public const int IEC61850MMS = 218;
					public const int IEC61850GO = 219;
					public const int PQUSCpu = 220;
					public const int VirtualRetentive = 222;
					public const int ProfiNet = 223;
					public const int qualeliaNetE = 224;
					public const int S5Lan = 225;
					public const int ShiftRegister = 226;
					/// <summary>
					/// The Invalid variants sit at 227 to 229, and InvalidText is declared much
					/// later at 260. None of them can be found by an offset from its plain
					/// counterpart (Analog 0, Digital 1, Camera 118, Text 46).
					/// </summary>
					public const int InvalidAnalog = 227;
					public const int InvalidDigital = 228;
					public const int InvalidCamera = 229;
					public const int LandScan = 230;
					public const int LandScanHd = 231;
					public const int LandScanAscii = 232;
					public const int PlusControl = 233;
					public const int TwinCatItf = 234;
					public const int TwinCAT = 235;
					public const int PQUFlicker = 236;
					public const int PQUUnbalanced = 237;
					public const int PVI = 238;
					public const int DAQsCpu = 239;
					public const int PQUEvents = 241;
					public const int PQUCommutation = 242;
					public const int Logix = 243;
					public const int OpcUAClient = 244;
					public const int OpcUAServer = 245;
					/// <summary>
					/// QdrMl is declared between OpcUAServer at 245 and ProfiNetSniffer at 248, but
					/// it holds 265, which falls between ScreenCam at 264 and Unknown at 266. No
					/// other constant uses 265, and 246 and 247 stay unnamed.
					/// </summary>
					public const int QdrMl = 265;
					public const int ProfiNetSniffer = 248;
					public const int ProfiNetRaw = 249;
					public const int Certificates = 250;
					public const int Gocator = 251;
					public const int IEC61850SampledValues = 252;
					public const int RaytekMPx = 253;
					public const int ModuleDiag = 254;
					public const int LN3 = 255;
					public const int MELSEC = 256;
					public const int InspectraOrbit = 257;
					public const int TwinCATRequest = 258;
					public const int InvalidText = 260;
					public const int TextSplitter = 261;
					public const int TdcSdText = 262;
					public const int ScreenCam = 264;
					/// <summary>
					/// Unknown is an ordinary index like the rest, and nothing in this class maps
					/// an unmatched value to it.
					/// </summary>
					public const int Unknown = 266;			
					public const int IEC61000 = 267;
					public const int MQTT = 268;
					public const int InspectraTeach = 269;
					public const int DTBoxItf = 270;
					public const int DTBox = 271;

					public const int ScanControl = 272;
					public const int ENIP = 274;
					public const int InspectraProcess = 275;
					public const int ProfiNetDeviceSlot = 276;
					public const int ProfiNetDecoder = 277;
					public const int InspectraCycle = 278;
					public const int InspectraCycleTeach = 279;
					public const int InCycle = 280;
					public const int BachmannM1Xplorer = 281;
					public const int SnmpServer = 283;
					public const int Hitachi = 284;
					public const int MicroSigma = 285;
					public const int Oracle = 286;
					public const int SqlServer = 287;
					public const int MySql = 288;
					public const int PostgreSQL = 289;
					public const int SapHana = 290;
					public const int SqlInterface = 291;
					public const int ParameterSet = 292;
					public const int Audio = 293;
					public const int AnalogLength = 294;
					public const int DigitalLength = 295;
					public const int EtherCAT = 296;
					public const int LookupTable = 297;
					public const int Computation = 298;
					public const int FileBuffer = 299;
					public const int Onnx = 300;
					public const int ABB =  301;
					public const int AbbMms = 303;
					public const int qualeliaNetEConLess = 305;
					public const int ElectricTwoPhase = 306;
					public const int qualeliaN2E  =307;
					public const int NMEA0183 = 308;
					public const int EVAItf = 310;
					public const int EVA = 311;
					public const int Snapshot = 312;
					public const int ClosedFolder = 313;
					/// <summary>
					/// QualeliaMDaq through QualeliaMaqsModuleEmpty fill every number from 314 to
					/// 328, so a new constant cannot take a free value inside that run.
					/// </summary>
					public const int QualeliaMDaq = 314;
					public const int QualeliaMCom = 315;
					public const int QualeliaMDaqIo = 316;
					public const int QualeliaMFo2Io = 317;
					public const int QualeliaM4Ai5A150A = 318;
					public const int QualeliaM4Ai600V = 319;
					public const int QualeliaM4AiIepe = 320;
					public const int QualeliaM4AiUi = 321;
					public const int QualeliaM8Di24V = 322;
					public const int QualeliaM8Di220V = 323;
					public const int QualeliaM2DiCnt = 324;
					public const int QualeliaM8Do24V = 325;
					public const int QualeliaM4Ao10V = 326;
					public const int QualeliaM4Ao20mA = 327;
					public const int QualeliaMaqsModuleEmpty = 328;
					public const int Ocean = 329;
					/// <summary>
					/// Ocean and QualeliaCmcModule both resolve to 329, so they draw the same icon.
					/// </summary>
					public const int QualeliaCmcModule = 329;
					public const int IEC61850Files = 330;
					public const int DecoderMulti = 331;
					public const int Decoder32 = 332;
					public const int Decoder16 = 333;
					public const int Encoder32 = 334;
					public const int Encoder16 = 335;
					public const int ComputationRetentive = 336;
					public const int SignalMapper = 337;
					public const int OnnxInSpectra = 338;
					public const int FbgsInterface = 339;
					public const int Rest = 340;
					public const int Omron = 341;
					public const int GeneralElectric = 342;
					public const int ChartSpectrum = 343;
					public const int Temperature = 344;
					public const int SiArrows = 345;
					public const int Amepa = 346;
					public const int QualeliaMaqs = 347;
					public const int QualeliaMEIP = 348;
					public const int QualeliaMEIPSniffer = 349;
					public const int Analytics = 350;
					public const int Inputs = 351;
					public const int Outputs = 352;
					public const int SignalGroup = 353;
					public const int Sniffer = 354;
					/// <summary>
					/// DecoderSniffer holds 355, the largest value named in this class.
					/// </summary>
					public const int DecoderSniffer = 355;
				}

				/// <summary>
				/// Exposes only its strip and declares no index constants, so any position a caller
				/// uses within it has to come from outside this class.
				/// </summary>
				public static class QualeliaPdaXPactTreeImages
				{
					public static System.Drawing.Image Image
					{
						get
						{
							// Loaded under its own resource key. It is separate from the module
							// strip, and indices from QualeliaPdaModuleImages do not apply to it.
							return AssemblyStreamHelper.GetGuiImageStrip("qualelia_pda_x_pact_tree_images");
						}
					}
				}
			}
		}
	}
}
