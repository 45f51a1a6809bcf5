#pragma warning disable 1591

#define TRANSLATION
#define TRANSLATE

#if TRANSLATION && TRANSLATE
#endif

using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;

using System.ComponentModel;

namespace SView5
{
	public partial class Main : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox checkBoxBorderLess;
		private System.Windows.Forms.ToolStripMenuItem processingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rotateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem degToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem degToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem degToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem resizeFreelyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convolutionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convolve3x3ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convolve3x3FloatToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convolve5x5ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colorDepthConversionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convertTo8BitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bestPenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem15;
		private System.Windows.Forms.ToolStripMenuItem floydSteinbergToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem bitToolStripMenuItem14;
		private System.Windows.Forms.ToolStripMenuItem convertTo24BitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convertTo48BitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colorManipulationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convertToAntiqueToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convertToGreyscaleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colorComponentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convolve7x7ToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBoxViewDia;
		private System.Windows.Forms.GroupBox groupBoxProcessing;
		private System.Windows.Forms.CheckBox checkBoxAutoConv;
		private System.Windows.Forms.ComboBox comboBoxSubFormat;
		private System.Windows.Forms.ToolStripMenuItem metaInformationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showEXIFIPTCToolStripMenuItem;
		private System.Windows.Forms.CheckBox checkBoxMetaLoad;
		private System.Windows.Forms.GroupBox groupBoxLoadSave;
		private System.Windows.Forms.CheckBox checkBoxMetaSave;
		private System.Windows.Forms.Label labelMetaData;
		private System.Windows.Forms.Label labelFileFlags;
		private System.Windows.Forms.ToolStripMenuItem alphaChannelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem extractAlphaToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem invertAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem stripAlphaToolStripMenuItem;
		private System.Windows.Forms.CheckBox checkBoxArea;
		private System.Windows.Forms.ToolStripMenuItem shapingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem autoBorderToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem cropToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem blurToolStripMenuItem1;
		private System.Windows.Forms.CheckBox checkBoxAlpha;
		private System.Windows.Forms.Label labelViewMode;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem copyAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sharpenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem imageAcquisitionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scannerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cameraToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rotateFreelyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flipXLeftToRightToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flipYTopToBottomToolStripMenuItem;
		private System.Windows.Forms.CheckBox checkBoxUndo;
		private System.Windows.Forms.ToolStripMenuItem redEyeFixToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mirrorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pointToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem xAxisToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem yAxisToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mirrorCopyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem vertUpperCopyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem vertLowerCopyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem horizLeftCopyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem horizRightCopyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem brightnessContrastToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem brightnessToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contrastToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutInverseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colorCycleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gBRToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bRGToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bGRToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gRBToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rBGToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem imageInformationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem stripHAMEHBInfoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem stripMetaInformationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gammaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.Label labelSubType;
		private System.Windows.Forms.Button buttonArea;
		private System.Windows.Forms.Button buttonToggle;
		private System.Windows.Forms.ToolStripMenuItem colorPaletteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editPalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem increasePaletteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optimizePaletteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convertTo1BitbwToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem backgroundBlackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem backgroundWhiteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem operatorFullListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sVOperatorDefaultsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sVObjectDefaultsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colorBrowserToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colorAnalyzerToolStripMenuItem;
		private System.Windows.Forms.Button buttonMeta;
		private System.Windows.Forms.CheckBox checkBoxRotate;
		private System.Windows.Forms.ToolStripMenuItem fixOrientationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem imageDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem metaDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem imageDataToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem metaDataToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem negativeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem complementToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem negateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gfxBufferInfoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scriptingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scriptEditorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resetChannelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem extractChannelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem extractRedToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem extractGreenToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem extractBlueToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem alphaChannelToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem alphaChannelToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem allOptionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem localDocumentationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem usageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem featuresToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem edgeDetectInverseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem embossLowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem plewittToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sobelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem imageEffectsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem oilPaintToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mosaicToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMosaic2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMosaic4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMosaic8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMosaic16;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMosaic32;
		private System.Windows.Forms.ToolStripMenuItem ghostToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem redToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem greenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem blueToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem digiPaintToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scatterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem xAxisToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem yAxisToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem operatorFullListToolStripMenuItem1;
		private System.Windows.Forms.Label labelOR;
		private System.Windows.Forms.CheckBox checkBoxAutoView;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem programInstanceInfoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addBorderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddBorder8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddBorder16;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem histogramToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem brightnessToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem colorsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rAWToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem referenceImagePaletteDitherToolStripMenuItem;
		private System.Windows.Forms.Button buttonConfig;
		private System.Windows.Forms.ToolStripMenuItem checkForAddOnsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dCRAWextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cropToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem diaShowToolStripMenuItem;
		private System.Windows.Forms.Button buttonTransform;
		private System.Windows.Forms.Button buttonCrop;
		private System.Windows.Forms.ToolStripMenuItem rAWMetaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rAWMetaToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem exifToolextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem repairToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flipNibblesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem swapToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem minusLowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem minusHighToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem shiftLowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem shiftHighToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem doubleLowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem doubleHighToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem endianSwapToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem invertPaletteOrderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem xOrColors8Bit2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem alphaBlendToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colorSpaceInfoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem watermarkToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem markToolStripMenuItem;
		private System.Windows.Forms.CheckBox checkBoxAutoConv8;
		private System.Windows.Forms.ToolStripMenuItem horizToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem vertToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem horizToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem vertToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem medianToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lowerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem medianToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem upperToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem brightToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem darkToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mediumToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem highToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rGBBGRToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem waxPaintToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem waterPaintToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tilingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem slicingToolStripMenuItem;
		private System.Windows.Forms.CheckBox checkBoxAutoCM;
		private System.Windows.Forms.ToolStripMenuItem creditsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem historyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem iCCPCMSDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem iFFMETAToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rawMetaToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem iCCPCMSDataToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem exifToolextToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem viewLogToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem eXIFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem iPTCToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem xMPToolStripMenuItem;
		private System.Windows.Forms.Button buttonStatus;
		private System.Windows.Forms.ToolStripMenuItem legalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registrationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registrationToolStripMenuItem1;
		private System.Windows.Forms.ToolStripButton toolStripButtonLanguage;
		private System.Windows.Forms.ToolStripMenuItem colorimetryGammaToolStripMenuItem;
		private System.Windows.Forms.Button buttonCM;
		private System.Windows.Forms.ToolStripMenuItem optimizeAlphaToolStripMenuItem;
		private System.Windows.Forms.Button buttonUnReg;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonCMStrip;
		private System.Windows.Forms.Button buttonCMApply;
		private System.Windows.Forms.ToolStripMenuItem stripICCPToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem stripApplyICCCMSToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem grayTabletToolStripMenuItem;
		private System.Windows.Forms.Button buttonBackward;
		private System.Windows.Forms.Button buttonForward;
		private System.Windows.Forms.Button buttonView;
		private System.Windows.Forms.CheckBox checkBoxBackFwd;
		private System.Windows.Forms.Button buttonGfxInfo;
		private System.Windows.Forms.Button buttonICCInfo;
		private System.Windows.Forms.Button buttonFullBackward;
		private System.Windows.Forms.Button buttonFullForward;
		private System.Windows.Forms.ToolStripButton toolStripButtonScan;
		private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
		private System.Windows.Forms.ToolStripMenuItem addTextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addFigureToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem paintToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem legacynoAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem asPNGinclAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ignoreAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem keepAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem blendAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem asImageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem asAlphaPNGToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem asImageGray8BitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem asAlphaPNG32BitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem asImageGray8BitToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem fromAlphaPNG32BitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem recoveryToolStripMenuItem;
		private System.Windows.Forms.Button Layer0;
		private System.Windows.Forms.Button Layer1;
		private System.Windows.Forms.Button Layer2;
		private System.Windows.Forms.Button Layer4;
		private System.Windows.Forms.Button Layer3;
		private System.Windows.Forms.Button Layer7;
		private System.Windows.Forms.Button Layer6;
		private System.Windows.Forms.Button Layer5;
		private System.Windows.Forms.Button LayerEdit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button LayerX;
		private System.Windows.Forms.ToolStripMenuItem imageAsAlphaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem alphaOfImageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convertTo48BitToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem hDRToolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hDRTabletToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBoxLossless;
		private System.Windows.Forms.Label labelBackFwd;
		private System.Windows.Forms.Label labelFileFormat;
		private System.Windows.Forms.Label labelArea;
		private System.Windows.Forms.Label labelAreaPos;
		private System.Windows.Forms.Button buttonPayPal;
		private System.Windows.Forms.ToolStripMenuItem convolve9x9ToolStripMenuItem;
		#region Main
		//
		// Main
		//
		private int checkVersion = 1;
		private int checkMessage = 0;
		private int checkLimit = 30;
		private int checkWait = 10;

		private int checkQuick = 1;
		
		private System.Threading.Thread trd;
		private System.Threading.Thread trdu = null;
		private System.Threading.Thread trdp;

		private string sv_ver;

		private int sv_dd;
		private int sv_mm;
		private int sv_yy;

		private int threaded_progress = 0;

		private int undocount = 0;
		private int undoskip = 0;
		private int undolimit = 0;
		private int undomax = 0;
		private int undocomp = 0;
		private int undocomplevel = 0;

		private int logstart = 0;
		private int loglevel = 2;

		private int autoupdate = 0;

		private int mediaview = 0;
		private int hiddenview = 0;
		private int iniload = 0;
		private int quitsv5 = 0;

		private int greenx = 0;

		private int svtempcount = 0;
		
		private int l_init = 0;

		private int atom = 0;
		private int atomi = 0;
		
		private string atomstr = "";
		
		private string svtempfile;
		private string svtemproot;

		private string progdir;
		private string xpappdir;
		private string envdir;
		private string envarcdir;
		private string iccdir;

		private string std_cmfile = "";

		private string lastfile;
		private string loadRememberPath;
		private string saveRememberPath;
		private string diaRememberPath;

		private string loadRememberFile;
		private string saveRememberFile;

		private string jpegtranpath = "";

		private System.Collections.IEnumerator dirCache;
		private string dirCacheName;

		private unsafe SVClass* svclass;
		private unsafe SV_GfxBuffer* area;
		private int areaL;
		private int areaT;
		private int areaW;
		private int areaH;
		private int is_virtual;
		private int undone;
		private int modified;

		// all about file navigation
		private string fileFirst;
		private string fileLast;
		private string fileFwd;
		private string fileBack;
		private string fileCur;
		private string fileZip;

		private int filePos = 0;

		// special info types
		//
		private unsafe sbyte*			lt_name;
		private int   lt_checked;
		private int   lt_retval;

		//
		private unsafe sbyte*			st_name;
		private int   st_checked;
		private int   st_retval;
		private unsafe SVOSpecialInfo*	st_info;

		// diaview param
		//
		private unsafe int*	_diaval;
		private View _diaview;
		private string _dianext;

		// operator types

		public unsafe void op_req(SVOperator *op, SV_GfxBuffer *sv_src, SV_GfxBuffer **sv_dest,
									int ret)
		{
			// only store
			this.ot_aoper = op;
			this.ot_src = sv_src;
			this.ot_dest = sv_dest;
			this.ot_checked = 0;
			this.ot_retval = ret;
		}

		private unsafe SVOperator*		ot_aoper;
		private unsafe SV_GfxBuffer*	ot_src;
		private unsafe SV_GfxBuffer**	ot_dest;
		private int						ot_checked;
		private int						ot_retval;

		private int show = 0;
		private int x0 = -1;
		private int y0 = -1;
		private int w0 = -1;
		private int h0 = -1;
		private int rX = -1;
		private int rY = -1;
		private int rW = -1;
		private int rH = -1;

		// global hotkeys
		private int handle_key = 0;

		// layer atoms
		private int l_active = 0;
		private int[] l_atomi = new int[8];
		private int[] l_atom = new int[8];
		private string[] l_atomstr = new string[8];
		private int[] l_undocount = new int[8];

		[DllImport("kernel32", EntryPoint = "GlobalAddAtomA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern unsafe short GlobalAddAtom(sbyte* IDString);

		[DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern unsafe ushort GlobalFindAtom(sbyte* lpString);

		[DllImport("kernel32", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern short GlobalDeleteAtom(short Atom);

		// enum color profile directory
		[DllImport("mscms", SetLastError = true, CharSet = CharSet.Auto)]
		  private static extern unsafe bool GetColorDirectory([MarshalAs(UnmanagedType.LPTStr)] string pMachineName,
			   [MarshalAs(UnmanagedType.LPTStr)] StringBuilder pBuffer, void* pdwSize);
		#endregion

		// Hotkey Class.
		public class HotKey : NativeWindow
		{
			// Message ID for WINDOWS WM_HOTKEY me ssage
			private const int WM_HOTKEY = 0x0312;
			// Modifier flags for RegisterHotKey (if used by RegisterHotKey it must be OR'ed with another value of this enum)
			private enum KeyModifiers : uint
			{
				// Alt key
				Alt = 1,
				// Control (Ctrl) key
				Control = 2,
				// Shift key
				Shift = 4,
				// Window key
				Windows = 8,
				// No modifier
				None = 0
			}

			// Register a hotkey
			[DllImport("user32")]
			private static extern bool RegisterHotKey(IntPtr hWnd, int ID, KeyModifiers fsModifiers, int vk);

			// Unregister a hotkey
			[DllImport("user32")]
			private static extern bool UnregisterHotKey(IntPtr hWnd, int ID);

			// Delegate for hotkey event
			public delegate void HotKeyEventDelegate();
			// Event to subscribe to when hotkey is pressed
			public HotKeyEventDelegate HotKeyEvent;

			private Keys keycode;

			public HotKey(Keys keycode)
			{
				// Setup a hidden window for the hotkey messages (Mono has no message only windows,
				// HWND -3 on Windows)
				CreateHandle(new CreateParams { Caption = "" });

				// Set the virtual key code for the hotkey
				this.keycode = keycode;

				// Register the hotkey
				RegisterHotKey(this.Handle, 1, KeyModifiers.Alt, (int)this.keycode);
			}

			~HotKey()
			{
				// Unregister the hotkey and release the window handle
				UnregisterHotKey(this.Handle, 1);
				DestroyHandle();
			}

			// This function will be called when a windows message is sent to the message pump of our window
			protected override unsafe void WndProc(ref Message m)
			{
				if (m.Msg != WM_HOTKEY)
				{
					try
					{
						base.WndProc(ref m);
					}
					catch
					{
						return;
					}
				}
				else
				{
					if (HotKeyEvent != null)
						HotKeyEvent();
				}
			}
		}

		HotKey HK1;
		int HKID1 = 0;

		void Keys1_HotKeyEvent()
		{
			if (HKID1 == 1)
			{
				if (Form.ModifierKeys != Keys.Control)
				{
					SVOSVE_Keypress(VK.VK_LEFT);
				}
				else
				{
					SVOSVE_Keypress(VK.VK_LEFT_CTRL);
				}
			}

			if (HKID1 == 2)
			{
				if (Form.ModifierKeys != Keys.Control)
				{
					SVOSVE_Keypress(VK.VK_RIGHT);
				}
				else
				{
					SVOSVE_Keypress(VK.VK_RIGHT_CTRL);
				}
			}

			if (HKID1 == 3)
			{
				if (Form.ModifierKeys == Keys.Control)
				{
					SVOSVE_Keypress(VK.VK_PAGEDN_CTRL);
				}
				else
				{
					SVOSVE_Keypress(VK.VK_PAGEDN);
				}
			}

			if (HKID1 == 4)
			{
				if (Form.ModifierKeys == Keys.Control)
				{
					SVOSVE_Keypress(VK.VK_PAGEUP_CTRL);
				}
				else
				{
					SVOSVE_Keypress(VK.VK_PAGEUP);
				}
			}
		}

		// code page translations
		int valcombos = 0;

		private string language;

		#region Controls
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.MenuStrip menuStripMain;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printSetupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		internal System.Windows.Forms.ToolStrip toolStripMain;
		private System.Windows.Forms.ToolStripButton toolStripLoad;
		private System.Windows.Forms.ToolStripButton toolStripSave;
		private System.Windows.Forms.ToolStripButton toolStripView;
		private System.Windows.Forms.OpenFileDialog openFileLoad;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.SaveFileDialog saveFileSave;
		private System.Windows.Forms.ComboBox comboBoxFormat;
		private System.Windows.Forms.Label labelFileInfo;
		private System.Windows.Forms.Label labelSaveFormat;
		private System.Windows.Forms.ComboBox comboBoxViewMode;
		private System.Windows.Forms.NumericUpDown numericFixWidth;
		private System.Windows.Forms.NumericUpDown numericFixHeight;
		private System.Windows.Forms.CheckBox checkBoxFixedSize;
		private System.Windows.Forms.PrintDialog printDialogSetup;
		private System.Drawing.Printing.PrintDocument printDocumentFile;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialogFile;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBoxPreview;
		private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openFromClipboardToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripFromClip;
		private System.Windows.Forms.ToolStripButton toolStripToClip;
		private System.Windows.Forms.ToolStripButton toolStripDiaShow;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDia;
		private System.Windows.Forms.CheckBox checkBoxDiaTimer;
		private System.Windows.Forms.NumericUpDown numericDiaTimer;
		private System.Windows.Forms.CheckBox checkBoxLoop;
		private System.Windows.Forms.ImageList imageListMain;
		private System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem onlineUpdateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem onlineSupportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem visitAuthorWebsiteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem changeSizeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem halfToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem doubleToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButtonScreenshot;
		private System.Windows.Forms.CheckBox checkBoxFullScreen;
		private System.ComponentModel.IContainer components;

		private string TXT_NO_PICTUREINFO		= "No picture information available.";
		private string TXT_NO_SUBTYPE			= "Graphics object: No special type";
		private string TXT_NO_SPECIAL_FLAGS		= "Graphics object: No special flags";
		private string TXT_NO_FILE_LOADED		= "No file loaded";
		private string TXT_NO_FILE_ATTACHED		= "No file attached";
		private string TXT_NO_SUBTYPE2			= "No special type";

		private string TXT_BUFFER				= "Buffer ";
		private string TXT_DONE					= " done";
		private string TXT_READY				= " ready";

		private string TXT_SVIEW5_ERROR			= "SView5 Error";
		private string TXT_SVIEW5_INFO			= "SView5 Information";
		private string TXT_SVIEW5_REQUEST		= "SView5 Request";

		private string TXT_ERROR				= " Error";
		private string TXT_ERROR_LOADING		= "Error loading "; // + file;
		private string TXT_ERROR_SAVING			= "Error saving "; // + file;
		private string TXT_ERROR_IMPORTING		= "Error importing ";
		private string TXT_ERROR_PASTING		= "Error pasting ";

		private string TXT_ERROR_LOAD_TMPFILE	= "Cannot load temporary file - going back";

		private string TXT_ERROR_SAVE_TMPFILE	= "Cannot save additional file, not enough disk space available";

		private string TXT_ERROR_CREATE_METADATA = "Cannot create metadata buffer - no more memory";
		private string TXT_ERROR_ICCP_RESOLVE	= "Cannot resolve profile name ";
		private string TXT_ERROR_METADATA_HANDLING_MEM = "Cannot handle metadata buffer - no more memory";

		private string TXT_ERROR_WIA_NO_DLL		= "Cannot use WIA - wiaaut32.dll not available";
		private string TXT_ERROR_WIA_NO_ACCESS	= "Cannot use WIA - No access";

		private string TXT_ERROR_NO_WIA_SCANNER	= "No WIA capable scanner available";
		private string TXT_ERROR_NO_WIA_CAMERA	= "No WIA capable camera available";

		private string TXT_ERROR_UNDO_FAILED	= "Undo failed - condition not supported";
		private string TXT_ERROR_UNDO			= "Error preparing undo buffer - undo queue will be deleted!\n\nContinue?";

		private string TXT_ERROR_PALETTE_TRUECOLOR_EDIT = "Cannot alter palette of a true color image - convert first to PC";
		private string TXT_ERROR_PALETTE_TRUECOLOR_DEPTH = "Cannot increase palette of a true color image - convert first to PC";
		private string TXT_ERROR_PALETTE_MAX_DEPTH = "Palette size above allowed range - set to max of 256 color palette instead";
		private string TXT_ERROR_PALETTE_COLORMAP_DITHER = "Palette image must have same size - dithering abort";
		private string TXT_ERROR_WATERMARK_COLORMAP = "Watermark source has different colors - not applying";
		private string TXT_ERROR_ALPHABLEND_COLORMAP = "Alphablend source has different colors - not applying";
		private string TXT_ERROR_NOT_HDR		= "Cannot operate on non-HDR image - convert first";

		private string TXT_ERROR_NO_CONFIG_LOGGING	= "Cannot create config logging file";
		private string TXT_ERROR_NO_CONFIG_GS		= "Ghostscript needs to be installed and registered to operate vector graphics imports";
		private string TXT_ERROR_NO_CONFIG_DCRAW	= "DCRAW.exe executable missing";
		private string TXT_ERROR_NO_CONFIG_JPEGTRAN	= "jpegtran.exe executable missing";

		private string TXT_NO_UNDO				= "No undo buffers";

		private string TXT_NO_METADATA_LOADED	= "No metadata attached";

		private string TXT_NO_ALPHA				= "No alpha channel attached";

		private string TXT_NO_ICC_PROFILE		= "No color profile attached";


		private string TXT_LOADING				= "Loading ";
		private string TXT_SAVING				= "Saving ";

		private string TXT_TRANSPARENCY_OK		= "Optimize succeeded: Transparency is available in image";

		private string TXT_DONE_UNDO			= "Undo done - restored ";

		private string TXT_SVIEW5_UPDATECHECK	= "SView5 current version information: ";
		private string TXT_SVIEW5_UPDATEAGENT	= "SView5 Software Update Agent";

		private string TXT_REQUEST_CONVERT_HAM	= "\n\nYou can optionally convert now to desired target image format and try again.\n\nDo you want to Convert the image some color depth with color palette?";
		private string TXT_REQUEST_CONVERT_PRIOR_SAVE = "The File tools (Change Size / Crop and Align) and the Nebular Grip Lossless workflow required the image to be saved as a file first. Please save as a temporary file and then reload. Do you want to continue that way and save as temporary file now?";
		private string TXT_REQUEST_CONVERT_TRUECOLOR = "\n\nYou can optionally convert now to True Color and try again.\n\nDo you want to Convert the image True Color now?";

		private string TXT_INFO_SAVE_RAWMETA	= "";
		private string TXT_INFO_SAVE_RAW        = "Saved as DNG (unsupported buffer depth)\n";
		
		private string TXT_INFO_LOAD_XMP = "\nXMP information deactivated\n";

		private string TXT_INFO_UPDATE_NEW_VERSION = "An update for SView5 is available: ";
		private string TXT_INFO_UPDATE_DOWNLOAD_NOW = "\n\nDo you want to open Download page for Full Version now?";
		private string TXT_INFO_UPDATE_CHECK_HISTORY = "\n\nYou can optionally check the release notes / version history now.\n\nDo you want to open the version history now?";
		private string TXT_INFO_UPDATE_NO_NEW_VERSION = "SView5 is up-to-date. No newer version currently available.";
		private string TXT_INFO_UPDATE_CHECK_FAIL = "Unable to check for an update online. Please check your Internet connection and retry later. Sorry for the inconvenience.";

		private string TXT_INFO_UPDATE_CHECK_AGAIN = "You can select Re-Check to look for a newer version. If a new one is available regarding your OS platform you can download it.";

		private string TXT_LOADING_FROM_CLIP	= "Loading from Clipboard ...";

		private string TXT_DIASHOW_RUNNING		= "Diashow loop active";
		private string TXT_TIMER = "Timer: ";
		private string TXT_DIASHOW_FINISHED		= "Diashow finished";

		private string TXT_UNDO_LIMIT_REACHED	= "Undo limit reached ";
		private string TXT_UNDO_PREPARE_BUFFER	= "Undo buffer ";
		private string TXT_UNDO_PREPARE_BUFFER_DONE	= "Undo buffer ready";
		private string TXT_UNDO_PREPARE_BUFFER_FAIL	= " undo buffer failed - operation continues, no Undo available";

		private string TXT_OPERATION_SUCCESS	= " operation succeeded";

		private string TXT_AREA_SECTION			= "Select a rectangle section first - release to finish";
		private string TXT_AREA_SELECT_CANCEL	= "Select Try Again to redefine the area. You can Cancel to exist or load now.";
		private string TXT_AREA_DESELECT		= "Deselect area";
		private string TXT_AREA_AUTOCONV_ACTIVE_NEED = " requires an area selected.\n\nYou can turn off  the menu entry \"Processing-> Area Conversion\" to be able do define a new area. ";

		private string TXT_CUT_SECTION			= "Select a rectangle section first - release to finish (is area deleted)";
		private string TXT_CUT_SELECT_CANCEL	= "Select Try Again to redefine the area. You can Cancel to exist or load now.";
		private string TXT_CUTINV_SECTION		= "Select a rectangle section first - release to finish (all but area is deleted)";
		private string TXT_CUTINV_SELECT_CANCEL	= "Select Try Again to redefine the area. You can Cancel to exist or load now.";

		private string TXT_CROP_SECTION			= "Select a rectangle section first - release to finish (all but area is croped)";
		private string TXT_CROP_SELECT_CANCEL	= "Select Try Again to redefine the area. You can Cancel to exist or load now.";

		private string TXT_IMPORT_SCANNER		= "Scanner import ...";

		private string TXT_UNDO_RESTORING		= "Restoring buffer stage ";

		private string TXT_AUTOROTATE_NO_NEED	= " operation unneeded: Image is already correctly oriented";
		private string TXT_AUTOROTATE_NO_METADATA	= " operation unneeded: Image has no EXIF metadata attached";

		private string TXT_ADDALPHA_NO_SOURCE	= "No alpha image source selected";

		private string TXT_SAVING_ALPHA			= " (alpha buffer)";

		private string TXT_IMPORT_RAW			= "Importing RAW information from ";
		private string TXT_IMPORT_RAW_DCRAW		= "Importing RAW information from external source file ";

		private string TXT_LOADING_ICC_PROFILE	= "Loading ICC profile from ";
		private string TXT_SAVING_ICC_PROFILE	= "Saving ICC profile to ";
		private string TXT_ADDING_ICC_PROFILE	= "Added ICC profile to ";

		private string TXT_CLIP_COPY_AREA		= "Copied area content to clipboard";
		private string TXT_CLIP_COPY_IMAGE		= "Copied image to clipboard";
		private string TXT_CLIP_PASTE			= "Pasted from clipboard";

		private string TXT_CLIP_COPY_AREA_ALPHA	= "Copied area to clipboard using alpha buffer";
		private string TXT_CLIP_COPY_IMAGE_ALPHA	= "Copied image to clipboard using alpha buffer";

		private string TXT_REQUEST_REALLY_EXIT	= "Really exit to system?";
		#endregion

		#region Constructor
		public Main()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.sv_ver = Global.SVIEW_VERSION + " (" + Global.SVIEW_BUILD_DATE + ") " + this.add1;
			this.sv_dd = (SByte)this.sv_ver[4] + ((SByte)this.sv_ver[5] * 10);
			this.sv_mm = (SByte)this.sv_ver[6] + ((SByte)this.sv_ver[7] * 10);
			this.sv_yy = (SByte)this.sv_ver[8] + ((SByte)this.sv_ver[9] * 10);

			AppDomain.CurrentDomain.ProcessExit += new EventHandler(Event_ProcessExit);
		}
		#endregion
	}
}
