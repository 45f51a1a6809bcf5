using System;
using System.Windows.Forms;
using Microsoft.Win32;


namespace SView5{
  public partial class Main : Form{

    private void CheckVersionMode0111(){
      CheckVersionInBackground("http://www.sview-updates.example/data/sview5_pad_file.xml", 0, 1, 1, 1);
      if (checkVersion != 0){
        do{
          System.Threading.Thread.Sleep(50);
        } while (checkVersion != 0);
      }
    }

    private void CheckVersionMode0100(){
      CheckVersionInBackground("http://www.sview-updates.example/data/sview5_pad_file.xml", 0, 1, 0, 0);
      if (checkVersion != 0){
        do{
          System.Threading.Thread.Sleep(50);
        } while (checkVersion != 0);
      }
    }

    private void CheckVersionMode1111(){
      CheckVersionInBackground("http://www.sview-updates.example/data/sview5_pad_file.xml", 1, 1, 1, 1);
      if (checkVersion != 0){
        do{
          System.Threading.Thread.Sleep(50);
        } while (checkVersion != 0);
      }
    }


    private void HK_HotKeyPressed(int ID){
      EventArgs c = new EventArgs();
      toolStripButtonScreenshot_Click(this, c);
    }

    private void GetGSDirectory(){
    }

    private void InitializeComponent(){
      this.components = new System.ComponentModel.Container();
      this.menuStripMain = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openFromClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.imageAcquisitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.scannerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.cameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.imageDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rAWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.metaDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.iCCPCMSDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.imageDataToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.metaDataToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.printSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.legacynoAlphaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.asPNGinclAlphaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ignoreAlphaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.keepAlphaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.blendAlphaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.changeSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.halfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.doubleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.diaShowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.imageInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.colorSpaceInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.colorAnalyzerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.metaInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.showEXIFIPTCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.fixOrientationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.stripMetaInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.stripHAMEHBInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.stripICCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.stripApplyICCCMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.colorPaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.editPalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.increasePaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.optimizePaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.addTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.addFigureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.paintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.processingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.markToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.degToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.degToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.degToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      this.flipXLeftToRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.flipYTopToBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.convolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.blurToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.colorDepthConversionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.convertTo1BitbwToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.backgroundBlackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.backgroundWhiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.convertTo8BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bestPenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
      this.floydSteinbergToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
      this.bitToolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
      this.convertTo24BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.convertTo48BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.convertTo48BitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.colorManipulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.colorComponentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.extractChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.extractRedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.extractGreenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.extractBlueToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.colorCycleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.gBRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bRGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bGRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.gRBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rBGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.alphaChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.extractAlphaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.invertAlphaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.stripAlphaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.optimizeAlphaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.shapingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.autoBorderToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.cropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.imageEffectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.oilPaintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mosaicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemMosaic2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemMosaic4 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemMosaic8 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemMosaic16 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemMosaic32 = new System.Windows.Forms.ToolStripMenuItem();
      this.ghostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.redToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.greenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.blueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.digiPaintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.scatterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.xAxisToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
      this.yAxisToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
      this.repairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.flipNibblesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.swapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.minusLowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.minusHighToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.shiftLowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.shiftHighToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.doubleLowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.doubleHighToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.endianSwapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rGBBGRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.redEyeFixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.hDRToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.hDRTabletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.operatorFullListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.sVOperatorDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.sVObjectDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.onlineUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.checkForAddOnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.onlineSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.visitAuthorWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.programInstanceInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMain = new System.Windows.Forms.ToolStrip();
      this.toolStripLoad = new System.Windows.Forms.ToolStripButton();
      this.toolStripSave = new System.Windows.Forms.ToolStripButton();
      this.toolStripView = new System.Windows.Forms.ToolStripButton();
      this.toolStripFromClip = new System.Windows.Forms.ToolStripButton();
      this.toolStripToClip = new System.Windows.Forms.ToolStripButton();
      this.toolStripDiaShow = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonScreenshot = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonScan = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
      this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
      this.labelFileName = new System.Windows.Forms.Label();
      this.labelFileInfo = new System.Windows.Forms.Label();
      this.labelSubType = new System.Windows.Forms.Label();
      this.labelFileFormat = new System.Windows.Forms.Label();
      this.labelFileFlags = new System.Windows.Forms.Label();
      this.labelMetaData = new System.Windows.Forms.Label();
      this.buttonView = new System.Windows.Forms.Button();
      this.buttonBackward = new System.Windows.Forms.Button();
      this.buttonForward = new System.Windows.Forms.Button();
      this.buttonFullBackward = new System.Windows.Forms.Button();
      this.buttonFullForward = new System.Windows.Forms.Button();
      this.labelBackFwd = new System.Windows.Forms.Label();
      this.Layer0 = new System.Windows.Forms.Button();
      this.Layer1 = new System.Windows.Forms.Button();
      this.Layer2 = new System.Windows.Forms.Button();
      this.Layer3 = new System.Windows.Forms.Button();
      this.Layer4 = new System.Windows.Forms.Button();
      this.Layer5 = new System.Windows.Forms.Button();
      this.Layer6 = new System.Windows.Forms.Button();
      this.Layer7 = new System.Windows.Forms.Button();
      this.LayerX = new System.Windows.Forms.Button();
      this.LayerEdit = new System.Windows.Forms.Button();
      this.buttonStatus = new System.Windows.Forms.Button();
      this.labelStatus = new System.Windows.Forms.Label();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.buttonUnReg = new System.Windows.Forms.Button();
      this.buttonPayPal = new System.Windows.Forms.Button();
      this.groupBoxLoadSave = new System.Windows.Forms.GroupBox();
      this.comboBoxFormat = new System.Windows.Forms.ComboBox();
      this.comboBoxSubFormat = new System.Windows.Forms.ComboBox();
      this.buttonConfig = new System.Windows.Forms.Button();
      this.checkBoxMetaLoad = new System.Windows.Forms.CheckBox();
      this.checkBoxRotate = new System.Windows.Forms.CheckBox();
      this.checkBoxMetaSave = new System.Windows.Forms.CheckBox();
      this.groupBoxViewDia = new System.Windows.Forms.GroupBox();
      this.comboBoxViewMode = new System.Windows.Forms.ComboBox();
      this.checkBoxFullScreen = new System.Windows.Forms.CheckBox();
      this.checkBoxFixedSize = new System.Windows.Forms.CheckBox();
      this.numericFixWidth = new System.Windows.Forms.NumericUpDown();
      this.numericFixHeight = new System.Windows.Forms.NumericUpDown();
      this.checkBoxDiaTimer = new System.Windows.Forms.CheckBox();
      this.numericDiaTimer = new System.Windows.Forms.NumericUpDown();
      this.checkBoxLoop = new System.Windows.Forms.CheckBox();
      this.checkBoxAlpha = new System.Windows.Forms.CheckBox();
      this.checkBoxAutoCM = new System.Windows.Forms.CheckBox();
      this.checkBoxBackFwd = new System.Windows.Forms.CheckBox();
      this.groupBoxProcessing = new System.Windows.Forms.GroupBox();
      this.checkBoxArea = new System.Windows.Forms.CheckBox();
      this.checkBoxAutoConv = new System.Windows.Forms.CheckBox();
      this.checkBoxUndo = new System.Windows.Forms.CheckBox();
      this.buttonArea = new System.Windows.Forms.Button();
      this.buttonToggle = new System.Windows.Forms.Button();
      this.labelArea = new System.Windows.Forms.Label();
      this.labelAreaPos = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.buttonMeta = new System.Windows.Forms.Button();
      this.buttonCM = new System.Windows.Forms.Button();
      this.buttonCMApply = new System.Windows.Forms.Button();
      this.buttonCMStrip = new System.Windows.Forms.Button();
      this.buttonICCInfo = new System.Windows.Forms.Button();
      this.openFileLoad = new System.Windows.Forms.OpenFileDialog();
      this.saveFileSave = new System.Windows.Forms.SaveFileDialog();
      this.folderBrowserDia = new System.Windows.Forms.FolderBrowserDialog();
      this.printDialogSetup = new System.Windows.Forms.PrintDialog();
      this.printDocumentFile = new System.Drawing.Printing.PrintDocument();
      this.printPreviewDialogFile = new System.Windows.Forms.PrintPreviewDialog();
      this.menuStripMain.SuspendLayout();
      this.toolStripMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericFixWidth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericFixHeight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericDiaTimer)).BeginInit();
      this.groupBoxLoadSave.SuspendLayout();
      this.groupBoxViewDia.SuspendLayout();
      this.groupBoxProcessing.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStripMain
      // 
      this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.fileToolStripMenuItem,
      this.editToolStripMenuItem,
      this.viewToolStripMenuItem,
      this.imageToolStripMenuItem,
      this.processingToolStripMenuItem,
      this.optionsToolStripMenuItem,
      this.helpToolStripMenuItem});
      this.menuStripMain.Location = new System.Drawing.Point(0, 0);
      this.menuStripMain.Name = "menuStripMain";
      this.menuStripMain.Size = new System.Drawing.Size(1000, 24);
      this.menuStripMain.TabIndex = 0;
      this.menuStripMain.Text = "menuStripMain";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.openToolStripMenuItem,
      this.saveAsToolStripMenuItem,
      this.openFromClipboardToolStripMenuItem,
      this.imageAcquisitionToolStripMenuItem,
      this.importToolStripMenuItem,
      this.exportToolStripMenuItem,
      this.printToolStripMenuItem,
      this.printSetupToolStripMenuItem,
      this.printPreviewToolStripMenuItem,
      this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Text = "&File";
      // 
      // openToolStripMenuItem
      // 
      this.openToolStripMenuItem.Name = "openToolStripMenuItem";
      this.openToolStripMenuItem.Text = "&Open...";
      this.openToolStripMenuItem.Click += new System.EventHandler(this.toolStripLoad_Click);
      // 
      // saveAsToolStripMenuItem
      // 
      this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
      this.saveAsToolStripMenuItem.Text = "Save &As...";
      this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.toolStripSave_Click);
      // 
      // openFromClipboardToolStripMenuItem
      // 
      this.openFromClipboardToolStripMenuItem.Name = "openFromClipboardToolStripMenuItem";
      this.openFromClipboardToolStripMenuItem.Text = "Open From Clipboard";
      this.openFromClipboardToolStripMenuItem.Click += new System.EventHandler(this.openFromClipboardToolStripMenuItem_Click);
      // 
      // imageAcquisitionToolStripMenuItem
      // 
      this.imageAcquisitionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.scannerToolStripMenuItem,
      this.cameraToolStripMenuItem});
      this.imageAcquisitionToolStripMenuItem.Name = "imageAcquisitionToolStripMenuItem";
      this.imageAcquisitionToolStripMenuItem.Text = "Image Acquisition";
      // 
      // scannerToolStripMenuItem
      // 
      this.scannerToolStripMenuItem.Name = "scannerToolStripMenuItem";
      this.scannerToolStripMenuItem.Text = "Scanner";
      this.scannerToolStripMenuItem.Click += new System.EventHandler(this.scannerToolStripMenuItem_Click);
      // 
      // cameraToolStripMenuItem
      // 
      this.cameraToolStripMenuItem.Name = "cameraToolStripMenuItem";
      this.cameraToolStripMenuItem.Text = "Camera";
      this.cameraToolStripMenuItem.Click += new System.EventHandler(this.cameraToolStripMenuItem_Click);
      // 
      // importToolStripMenuItem
      // 
      this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.imageDataToolStripMenuItem,
      this.metaDataToolStripMenuItem});
      this.importToolStripMenuItem.Name = "importToolStripMenuItem";
      this.importToolStripMenuItem.Text = "Import";
      // 
      // imageDataToolStripMenuItem
      // 
      this.imageDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.rAWToolStripMenuItem});
      this.imageDataToolStripMenuItem.Name = "imageDataToolStripMenuItem";
      this.imageDataToolStripMenuItem.Text = "Image Data";
      // 
      // rAWToolStripMenuItem
      // 
      this.rAWToolStripMenuItem.Name = "rAWToolStripMenuItem";
      this.rAWToolStripMenuItem.Text = "RAW";
      this.rAWToolStripMenuItem.Click += new System.EventHandler(this.rAWToolStripMenuItem_Click);
      // 
      // metaDataToolStripMenuItem
      // 
      this.metaDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.iCCPCMSDataToolStripMenuItem});
      this.metaDataToolStripMenuItem.Name = "metaDataToolStripMenuItem";
      this.metaDataToolStripMenuItem.Text = "Meta Data";
      // 
      // iCCPCMSDataToolStripMenuItem
      // 
      this.iCCPCMSDataToolStripMenuItem.Name = "iCCPCMSDataToolStripMenuItem";
      this.iCCPCMSDataToolStripMenuItem.Text = "ICCP CMS Data";
      this.iCCPCMSDataToolStripMenuItem.Click += new System.EventHandler(this.iCCPCMSDataToolStripMenuItem_Click);
      // 
      // exportToolStripMenuItem
      // 
      this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.imageDataToolStripMenuItem1,
      this.metaDataToolStripMenuItem1});
      this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
      this.exportToolStripMenuItem.Text = "Export";
      // 
      // imageDataToolStripMenuItem1
      // 
      this.imageDataToolStripMenuItem1.Name = "imageDataToolStripMenuItem1";
      this.imageDataToolStripMenuItem1.Text = "Image Data";
      this.imageDataToolStripMenuItem1.Click += new System.EventHandler(this.imageDataToolStripMenuItem1_Click);
      // 
      // metaDataToolStripMenuItem1
      // 
      this.metaDataToolStripMenuItem1.Name = "metaDataToolStripMenuItem1";
      this.metaDataToolStripMenuItem1.Text = "Meta Data";
      this.metaDataToolStripMenuItem1.Click += new System.EventHandler(this.metaDataToolStripMenuItem1_Click);
      // 
      // printToolStripMenuItem
      // 
      this.printToolStripMenuItem.Name = "printToolStripMenuItem";
      this.printToolStripMenuItem.Text = "&Print";
      this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
      // 
      // printSetupToolStripMenuItem
      // 
      this.printSetupToolStripMenuItem.Name = "printSetupToolStripMenuItem";
      this.printSetupToolStripMenuItem.Text = "Print Setup";
      this.printSetupToolStripMenuItem.Click += new System.EventHandler(this.printSetupToolStripMenuItem_Click);
      // 
      // printPreviewToolStripMenuItem
      // 
      this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
      this.printPreviewToolStripMenuItem.Text = "Print Preview";
      this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Text = "E&xit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // editToolStripMenuItem
      // 
      this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.undoToolStripMenuItem,
      this.copyToClipboardToolStripMenuItem,
      this.pasteToolStripMenuItem});
      this.editToolStripMenuItem.Name = "editToolStripMenuItem";
      this.editToolStripMenuItem.Text = "&Edit";
      // 
      // undoToolStripMenuItem
      // 
      this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
      this.undoToolStripMenuItem.Text = "&Undo";
      this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
      // 
      // copyToClipboardToolStripMenuItem
      // 
      this.copyToClipboardToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.legacynoAlphaToolStripMenuItem,
      this.asPNGinclAlphaToolStripMenuItem});
      this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
      this.copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard";
      // 
      // legacynoAlphaToolStripMenuItem
      // 
      this.legacynoAlphaToolStripMenuItem.Name = "legacynoAlphaToolStripMenuItem";
      this.legacynoAlphaToolStripMenuItem.Text = "legacy (no Alpha)";
      this.legacynoAlphaToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
      // 
      // asPNGinclAlphaToolStripMenuItem
      // 
      this.asPNGinclAlphaToolStripMenuItem.Name = "asPNGinclAlphaToolStripMenuItem";
      this.asPNGinclAlphaToolStripMenuItem.Text = "as PNG (incl. Alpha)";
      this.asPNGinclAlphaToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardAlphaToolStripMenuItem_Click);
      // 
      // pasteToolStripMenuItem
      // 
      this.pasteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.ignoreAlphaToolStripMenuItem,
      this.keepAlphaToolStripMenuItem,
      this.blendAlphaToolStripMenuItem});
      this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
      this.pasteToolStripMenuItem.Text = "&Paste";
      // 
      // ignoreAlphaToolStripMenuItem
      // 
      this.ignoreAlphaToolStripMenuItem.Name = "ignoreAlphaToolStripMenuItem";
      this.ignoreAlphaToolStripMenuItem.Text = "ignore Alpha";
      this.ignoreAlphaToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
      // 
      // keepAlphaToolStripMenuItem
      // 
      this.keepAlphaToolStripMenuItem.Name = "keepAlphaToolStripMenuItem";
      this.keepAlphaToolStripMenuItem.Text = "keep Alpha";
      this.keepAlphaToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripAlphaMenuItem_Click);
      // 
      // blendAlphaToolStripMenuItem
      // 
      this.blendAlphaToolStripMenuItem.Name = "blendAlphaToolStripMenuItem";
      this.blendAlphaToolStripMenuItem.Text = "blend Alpha";
      this.blendAlphaToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripAlphaBlendMenuItem_Click);
      // 
      // viewToolStripMenuItem
      // 
      this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.changeSizeToolStripMenuItem,
      this.diaShowToolStripMenuItem});
      this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
      this.viewToolStripMenuItem.Text = "&View";
      // 
      // changeSizeToolStripMenuItem
      // 
      this.changeSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.halfToolStripMenuItem,
      this.doubleToolStripMenuItem});
      this.changeSizeToolStripMenuItem.Name = "changeSizeToolStripMenuItem";
      this.changeSizeToolStripMenuItem.Text = "Change Size";
      // 
      // halfToolStripMenuItem
      // 
      this.halfToolStripMenuItem.Name = "halfToolStripMenuItem";
      this.halfToolStripMenuItem.Text = "Half";
      this.halfToolStripMenuItem.Click += new System.EventHandler(this.halfSizeToolStripMenuItem_Click);
      // 
      // doubleToolStripMenuItem
      // 
      this.doubleToolStripMenuItem.Name = "doubleToolStripMenuItem";
      this.doubleToolStripMenuItem.Text = "Double";
      this.doubleToolStripMenuItem.Click += new System.EventHandler(this.doubleSizeToolStripMenuItem_Click);
      // 
      // diaShowToolStripMenuItem
      // 
      this.diaShowToolStripMenuItem.Name = "diaShowToolStripMenuItem";
      this.diaShowToolStripMenuItem.Text = "Dia Show";
      this.diaShowToolStripMenuItem.Click += new System.EventHandler(this.toolStripDiaShow_Click);
      // 
      // imageToolStripMenuItem
      // 
      this.imageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.imageInformationToolStripMenuItem,
      this.colorSpaceInfoToolStripMenuItem,
      this.colorAnalyzerToolStripMenuItem,
      this.metaInformationToolStripMenuItem,
      this.colorPaletteToolStripMenuItem,
      this.addTextToolStripMenuItem,
      this.addFigureToolStripMenuItem,
      this.paintToolStripMenuItem});
      this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
      this.imageToolStripMenuItem.Text = "&Image";
      // 
      // imageInformationToolStripMenuItem
      // 
      this.imageInformationToolStripMenuItem.Name = "imageInformationToolStripMenuItem";
      this.imageInformationToolStripMenuItem.Text = "Image Information";
      this.imageInformationToolStripMenuItem.Click += new System.EventHandler(this.imageInformationToolStripMenuItem_Click);
      // 
      // colorSpaceInfoToolStripMenuItem
      // 
      this.colorSpaceInfoToolStripMenuItem.Name = "colorSpaceInfoToolStripMenuItem";
      this.colorSpaceInfoToolStripMenuItem.Text = "Color Space Info";
      this.colorSpaceInfoToolStripMenuItem.Click += new System.EventHandler(this.colorSpaceInfoToolStripMenuItem_Click);
      // 
      // colorAnalyzerToolStripMenuItem
      // 
      this.colorAnalyzerToolStripMenuItem.Name = "colorAnalyzerToolStripMenuItem";
      this.colorAnalyzerToolStripMenuItem.Text = "Color Analyzer";
      this.colorAnalyzerToolStripMenuItem.Click += new System.EventHandler(this.colorAnalyzerToolStripMenuItem_Click);
      // 
      // metaInformationToolStripMenuItem
      // 
      this.metaInformationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.showEXIFIPTCToolStripMenuItem,
      this.fixOrientationToolStripMenuItem,
      this.stripMetaInformationToolStripMenuItem,
      this.stripHAMEHBInfoToolStripMenuItem,
      this.stripICCPToolStripMenuItem,
      this.stripApplyICCCMSToolStripMenuItem});
      this.metaInformationToolStripMenuItem.Name = "metaInformationToolStripMenuItem";
      this.metaInformationToolStripMenuItem.Text = "Meta Information";
      // 
      // showEXIFIPTCToolStripMenuItem
      // 
      this.showEXIFIPTCToolStripMenuItem.Name = "showEXIFIPTCToolStripMenuItem";
      this.showEXIFIPTCToolStripMenuItem.Text = "Show EXIF / IPTC";
      this.showEXIFIPTCToolStripMenuItem.Click += new System.EventHandler(this.showEXIFIPTCToolStripMenuItem_Click);
      // 
      // fixOrientationToolStripMenuItem
      // 
      this.fixOrientationToolStripMenuItem.Name = "fixOrientationToolStripMenuItem";
      this.fixOrientationToolStripMenuItem.Text = "Fix Orientation";
      this.fixOrientationToolStripMenuItem.Click += new System.EventHandler(this.fixOrientationToolStripMenuItem_Click);
      // 
      // stripMetaInformationToolStripMenuItem
      // 
      this.stripMetaInformationToolStripMenuItem.Name = "stripMetaInformationToolStripMenuItem";
      this.stripMetaInformationToolStripMenuItem.Text = "Strip Meta Information";
      this.stripMetaInformationToolStripMenuItem.Click += new System.EventHandler(this.stripMetaInformationToolStripMenuItem_Click);
      // 
      // stripHAMEHBInfoToolStripMenuItem
      // 
      this.stripHAMEHBInfoToolStripMenuItem.Name = "stripHAMEHBInfoToolStripMenuItem";
      this.stripHAMEHBInfoToolStripMenuItem.Text = "Strip HAM / EHB Info";
      this.stripHAMEHBInfoToolStripMenuItem.Click += new System.EventHandler(this.stripHAMEHBInfoToolStripMenuItem_Click);
      // 
      // stripICCPToolStripMenuItem
      // 
      this.stripICCPToolStripMenuItem.Name = "stripICCPToolStripMenuItem";
      this.stripICCPToolStripMenuItem.Text = "Strip ICCP";
      this.stripICCPToolStripMenuItem.Click += new System.EventHandler(this.stripColorSpaceInformationToolStripMenuItem_Click);
      // 
      // stripApplyICCCMSToolStripMenuItem
      // 
      this.stripApplyICCCMSToolStripMenuItem.Name = "stripApplyICCCMSToolStripMenuItem";
      this.stripApplyICCCMSToolStripMenuItem.Text = "Strip + Apply ICC CMS";
      this.stripApplyICCCMSToolStripMenuItem.Click += new System.EventHandler(this.stripMetaApplyColorSpaceToolStripMenuItem_Click);
      // 
      // colorPaletteToolStripMenuItem
      // 
      this.colorPaletteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.editPalToolStripMenuItem,
      this.increasePaletteToolStripMenuItem,
      this.optimizePaletteToolStripMenuItem});
      this.colorPaletteToolStripMenuItem.Name = "colorPaletteToolStripMenuItem";
      this.colorPaletteToolStripMenuItem.Text = "Color Palette";
      // 
      // editPalToolStripMenuItem
      // 
      this.editPalToolStripMenuItem.Name = "editPalToolStripMenuItem";
      this.editPalToolStripMenuItem.Text = "Edit Pal";
      this.editPalToolStripMenuItem.Click += new System.EventHandler(this.editPalToolStripMenuItem_Click);
      // 
      // increasePaletteToolStripMenuItem
      // 
      this.increasePaletteToolStripMenuItem.Name = "increasePaletteToolStripMenuItem";
      this.increasePaletteToolStripMenuItem.Text = "Increase Palette";
      this.increasePaletteToolStripMenuItem.Click += new System.EventHandler(this.increasePaletteToolStripMenuItem_Click);
      // 
      // optimizePaletteToolStripMenuItem
      // 
      this.optimizePaletteToolStripMenuItem.Name = "optimizePaletteToolStripMenuItem";
      this.optimizePaletteToolStripMenuItem.Text = "Optimize Palette";
      this.optimizePaletteToolStripMenuItem.Click += new System.EventHandler(this.optimizePalette8BitToolStripMenuItem_Click);
      // 
      // addTextToolStripMenuItem
      // 
      this.addTextToolStripMenuItem.Name = "addTextToolStripMenuItem";
      this.addTextToolStripMenuItem.Text = "Add Text";
      this.addTextToolStripMenuItem.Click += new System.EventHandler(this.addTextToolStripMenuItem_Click);
      // 
      // addFigureToolStripMenuItem
      // 
      this.addFigureToolStripMenuItem.Name = "addFigureToolStripMenuItem";
      this.addFigureToolStripMenuItem.Text = "Add Figure";
      this.addFigureToolStripMenuItem.Click += new System.EventHandler(this.addFigureToolStripMenuItem_Click);
      // 
      // paintToolStripMenuItem
      // 
      this.paintToolStripMenuItem.Name = "paintToolStripMenuItem";
      this.paintToolStripMenuItem.Text = "Paint";
      this.paintToolStripMenuItem.Click += new System.EventHandler(this.paintToolStripMenuItem_Click);
      // 
      // processingToolStripMenuItem
      // 
      this.processingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.markToolStripMenuItem,
      this.rotateToolStripMenuItem,
      this.convolutionToolStripMenuItem,
      this.colorDepthConversionToolStripMenuItem,
      this.colorManipulationToolStripMenuItem,
      this.alphaChannelToolStripMenuItem,
      this.shapingToolStripMenuItem,
      this.imageEffectsToolStripMenuItem,
      this.repairToolStripMenuItem,
      this.redEyeFixToolStripMenuItem,
      this.hDRToolsToolStripMenuItem,
      this.operatorFullListToolStripMenuItem});
      this.processingToolStripMenuItem.Name = "processingToolStripMenuItem";
      this.processingToolStripMenuItem.Text = "&Processing";
      // 
      // markToolStripMenuItem
      // 
      this.markToolStripMenuItem.Name = "markToolStripMenuItem";
      this.markToolStripMenuItem.Text = "Mark Area";
      this.markToolStripMenuItem.Click += new System.EventHandler(this.markToolStripMenuItem_Click);
      // 
      // rotateToolStripMenuItem
      // 
      this.rotateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.degToolStripMenuItem,
      this.degToolStripMenuItem1,
      this.degToolStripMenuItem2,
      this.flipXLeftToRightToolStripMenuItem,
      this.flipYTopToBottomToolStripMenuItem});
      this.rotateToolStripMenuItem.Name = "rotateToolStripMenuItem";
      this.rotateToolStripMenuItem.Text = "Rotate";
      // 
      // degToolStripMenuItem
      // 
      this.degToolStripMenuItem.Name = "degToolStripMenuItem";
      this.degToolStripMenuItem.Text = "90 Deg";
      this.degToolStripMenuItem.Click += new System.EventHandler(this.rotDeg90ToolStripMenuItem_Click);
      // 
      // degToolStripMenuItem1
      // 
      this.degToolStripMenuItem1.Name = "degToolStripMenuItem1";
      this.degToolStripMenuItem1.Text = "180 Deg";
      this.degToolStripMenuItem1.Click += new System.EventHandler(this.rotDeg180ToolStripMenuItem_Click);
      // 
      // degToolStripMenuItem2
      // 
      this.degToolStripMenuItem2.Name = "degToolStripMenuItem2";
      this.degToolStripMenuItem2.Text = "270 Deg";
      this.degToolStripMenuItem2.Click += new System.EventHandler(this.rotDeg270ToolStripMenuItem_Click);
      // 
      // flipXLeftToRightToolStripMenuItem
      // 
      this.flipXLeftToRightToolStripMenuItem.Name = "flipXLeftToRightToolStripMenuItem";
      this.flipXLeftToRightToolStripMenuItem.Text = "Flip X (Left To Right)";
      this.flipXLeftToRightToolStripMenuItem.Click += new System.EventHandler(this.flipXLeftToRightToolStripMenuItem_Click);
      // 
      // flipYTopToBottomToolStripMenuItem
      // 
      this.flipYTopToBottomToolStripMenuItem.Name = "flipYTopToBottomToolStripMenuItem";
      this.flipYTopToBottomToolStripMenuItem.Text = "Flip Y (Top To Bottom)";
      this.flipYTopToBottomToolStripMenuItem.Click += new System.EventHandler(this.flipYTopToBottomToolStripMenuItem_Click);
      // 
      // convolutionToolStripMenuItem
      // 
      this.convolutionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.blurToolStripMenuItem1});
      this.convolutionToolStripMenuItem.Name = "convolutionToolStripMenuItem";
      this.convolutionToolStripMenuItem.Text = "Convolution";
      // 
      // blurToolStripMenuItem1
      // 
      this.blurToolStripMenuItem1.Name = "blurToolStripMenuItem1";
      this.blurToolStripMenuItem1.Text = "Blur";
      this.blurToolStripMenuItem1.Click += new System.EventHandler(this.blurToolStripMenuItem_Click);
      // 
      // colorDepthConversionToolStripMenuItem
      // 
      this.colorDepthConversionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.convertTo1BitbwToolStripMenuItem,
      this.convertTo8BitToolStripMenuItem,
      this.convertTo24BitToolStripMenuItem,
      this.convertTo48BitToolStripMenuItem,
      this.convertTo48BitToolStripMenuItem1});
      this.colorDepthConversionToolStripMenuItem.Name = "colorDepthConversionToolStripMenuItem";
      this.colorDepthConversionToolStripMenuItem.Text = "Color Depth Conversion";
      // 
      // convertTo1BitbwToolStripMenuItem
      // 
      this.convertTo1BitbwToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.backgroundBlackToolStripMenuItem,
      this.backgroundWhiteToolStripMenuItem});
      this.convertTo1BitbwToolStripMenuItem.Name = "convertTo1BitbwToolStripMenuItem";
      this.convertTo1BitbwToolStripMenuItem.Text = "Convert To 1 Bit (b/w)";
      // 
      // backgroundBlackToolStripMenuItem
      // 
      this.backgroundBlackToolStripMenuItem.Name = "backgroundBlackToolStripMenuItem";
      this.backgroundBlackToolStripMenuItem.Text = "Background Black";
      this.backgroundBlackToolStripMenuItem.Click += new System.EventHandler(this.backgroundBlackToolStripMenuItem_Click);
      // 
      // backgroundWhiteToolStripMenuItem
      // 
      this.backgroundWhiteToolStripMenuItem.Name = "backgroundWhiteToolStripMenuItem";
      this.backgroundWhiteToolStripMenuItem.Text = "Background White";
      this.backgroundWhiteToolStripMenuItem.Click += new System.EventHandler(this.backgroundWhiteToolStripMenuItem_Click);
      // 
      // convertTo8BitToolStripMenuItem
      // 
      this.convertTo8BitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.bestPenToolStripMenuItem,
      this.floydSteinbergToolStripMenuItem});
      this.convertTo8BitToolStripMenuItem.Name = "convertTo8BitToolStripMenuItem";
      this.convertTo8BitToolStripMenuItem.Text = "Convert To 8 Bit";
      // 
      // bestPenToolStripMenuItem
      // 
      this.bestPenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.bitToolStripMenuItem,
      this.bitToolStripMenuItem1,
      this.bitToolStripMenuItem2,
      this.bitToolStripMenuItem3,
      this.bitToolStripMenuItem4,
      this.bitToolStripMenuItem5,
      this.bitToolStripMenuItem6,
      this.bitToolStripMenuItem15});
      this.bestPenToolStripMenuItem.Name = "bestPenToolStripMenuItem";
      this.bestPenToolStripMenuItem.Text = "Best Pen";
      // 
      // bitToolStripMenuItem
      // 
      this.bitToolStripMenuItem.Name = "bitToolStripMenuItem";
      this.bitToolStripMenuItem.Text = "1 Bit";
      this.bitToolStripMenuItem.Click += new System.EventHandler(this.bitToolStripMenuItem_Click);
      // 
      // bitToolStripMenuItem1
      // 
      this.bitToolStripMenuItem1.Name = "bitToolStripMenuItem1";
      this.bitToolStripMenuItem1.Text = "2 Bit";
      this.bitToolStripMenuItem1.Click += new System.EventHandler(this.bitToolStripMenuItem1_Click);
      // 
      // bitToolStripMenuItem2
      // 
      this.bitToolStripMenuItem2.Name = "bitToolStripMenuItem2";
      this.bitToolStripMenuItem2.Text = "3 Bit";
      this.bitToolStripMenuItem2.Click += new System.EventHandler(this.bitToolStripMenuItem2_Click);
      // 
      // bitToolStripMenuItem3
      // 
      this.bitToolStripMenuItem3.Name = "bitToolStripMenuItem3";
      this.bitToolStripMenuItem3.Text = "4 Bit";
      this.bitToolStripMenuItem3.Click += new System.EventHandler(this.bitToolStripMenuItem3_Click);
      // 
      // bitToolStripMenuItem4
      // 
      this.bitToolStripMenuItem4.Name = "bitToolStripMenuItem4";
      this.bitToolStripMenuItem4.Text = "5 Bit";
      this.bitToolStripMenuItem4.Click += new System.EventHandler(this.bitToolStripMenuItem4_Click);
      // 
      // bitToolStripMenuItem5
      // 
      this.bitToolStripMenuItem5.Name = "bitToolStripMenuItem5";
      this.bitToolStripMenuItem5.Text = "6 Bit";
      this.bitToolStripMenuItem5.Click += new System.EventHandler(this.bitToolStripMenuItem5_Click);
      // 
      // bitToolStripMenuItem6
      // 
      this.bitToolStripMenuItem6.Name = "bitToolStripMenuItem6";
      this.bitToolStripMenuItem6.Text = "7 Bit";
      this.bitToolStripMenuItem6.Click += new System.EventHandler(this.bitToolStripMenuItem6_Click);
      // 
      // bitToolStripMenuItem15
      // 
      this.bitToolStripMenuItem15.Name = "bitToolStripMenuItem15";
      this.bitToolStripMenuItem15.Text = "8 Bit";
      this.bitToolStripMenuItem15.Click += new System.EventHandler(this.bitToolStripMenuItem15_Click);
      // 
      // floydSteinbergToolStripMenuItem
      // 
      this.floydSteinbergToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.bitToolStripMenuItem7,
      this.bitToolStripMenuItem8,
      this.bitToolStripMenuItem9,
      this.bitToolStripMenuItem10,
      this.bitToolStripMenuItem11,
      this.bitToolStripMenuItem12,
      this.bitToolStripMenuItem13,
      this.bitToolStripMenuItem14});
      this.floydSteinbergToolStripMenuItem.Name = "floydSteinbergToolStripMenuItem";
      this.floydSteinbergToolStripMenuItem.Text = "Floyd Steinberg";
      // 
      // bitToolStripMenuItem7
      // 
      this.bitToolStripMenuItem7.Name = "bitToolStripMenuItem7";
      this.bitToolStripMenuItem7.Text = "1 Bit";
      this.bitToolStripMenuItem7.Click += new System.EventHandler(this.bitToolStripMenuItem7_Click);
      // 
      // bitToolStripMenuItem8
      // 
      this.bitToolStripMenuItem8.Name = "bitToolStripMenuItem8";
      this.bitToolStripMenuItem8.Text = "2 Bit";
      this.bitToolStripMenuItem8.Click += new System.EventHandler(this.bitToolStripMenuItem8_Click);
      // 
      // bitToolStripMenuItem9
      // 
      this.bitToolStripMenuItem9.Name = "bitToolStripMenuItem9";
      this.bitToolStripMenuItem9.Text = "3 Bit";
      this.bitToolStripMenuItem9.Click += new System.EventHandler(this.bitToolStripMenuItem9_Click);
      // 
      // bitToolStripMenuItem10
      // 
      this.bitToolStripMenuItem10.Name = "bitToolStripMenuItem10";
      this.bitToolStripMenuItem10.Text = "4 Bit";
      this.bitToolStripMenuItem10.Click += new System.EventHandler(this.bitToolStripMenuItem10_Click);
      // 
      // bitToolStripMenuItem11
      // 
      this.bitToolStripMenuItem11.Name = "bitToolStripMenuItem11";
      this.bitToolStripMenuItem11.Text = "5 Bit";
      this.bitToolStripMenuItem11.Click += new System.EventHandler(this.bitToolStripMenuItem11_Click);
      // 
      // bitToolStripMenuItem12
      // 
      this.bitToolStripMenuItem12.Name = "bitToolStripMenuItem12";
      this.bitToolStripMenuItem12.Text = "6 Bit";
      this.bitToolStripMenuItem12.Click += new System.EventHandler(this.bitToolStripMenuItem12_Click);
      // 
      // bitToolStripMenuItem13
      // 
      this.bitToolStripMenuItem13.Name = "bitToolStripMenuItem13";
      this.bitToolStripMenuItem13.Text = "7 Bit";
      this.bitToolStripMenuItem13.Click += new System.EventHandler(this.bitToolStripMenuItem13_Click);
      // 
      // bitToolStripMenuItem14
      // 
      this.bitToolStripMenuItem14.Name = "bitToolStripMenuItem14";
      this.bitToolStripMenuItem14.Text = "8 Bit";
      this.bitToolStripMenuItem14.Click += new System.EventHandler(this.bitToolStripMenuItem14_Click);
      // 
      // convertTo24BitToolStripMenuItem
      // 
      this.convertTo24BitToolStripMenuItem.Name = "convertTo24BitToolStripMenuItem";
      this.convertTo24BitToolStripMenuItem.Text = "Convert To 24 Bit";
      this.convertTo24BitToolStripMenuItem.Click += new System.EventHandler(this.convertTo24BitToolStripMenuItem_Click);
      // 
      // convertTo48BitToolStripMenuItem
      // 
      this.convertTo48BitToolStripMenuItem.Name = "convertTo48BitToolStripMenuItem";
      this.convertTo48BitToolStripMenuItem.Text = "Convert To 48 Bit";
      this.convertTo48BitToolStripMenuItem.Click += new System.EventHandler(this.convertTo48BitToolStripMenuItem_Click);
      // 
      // convertTo48BitToolStripMenuItem1
      // 
      this.convertTo48BitToolStripMenuItem1.Name = "convertTo48BitToolStripMenuItem1";
      this.convertTo48BitToolStripMenuItem1.Text = "Convert To 96 Bit";
      this.convertTo48BitToolStripMenuItem1.Click += new System.EventHandler(this.convertTo96BitToolStripMenuItem_Click);
      // 
      // colorManipulationToolStripMenuItem
      // 
      this.colorManipulationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.colorComponentsToolStripMenuItem,
      this.colorCycleToolStripMenuItem});
      this.colorManipulationToolStripMenuItem.Name = "colorManipulationToolStripMenuItem";
      this.colorManipulationToolStripMenuItem.Text = "Color Manipulation";
      // 
      // colorComponentsToolStripMenuItem
      // 
      this.colorComponentsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.extractChannelToolStripMenuItem});
      this.colorComponentsToolStripMenuItem.Name = "colorComponentsToolStripMenuItem";
      this.colorComponentsToolStripMenuItem.Text = "Color Components";
      // 
      // extractChannelToolStripMenuItem
      // 
      this.extractChannelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.extractRedToolStripMenuItem1,
      this.extractGreenToolStripMenuItem1,
      this.extractBlueToolStripMenuItem1});
      this.extractChannelToolStripMenuItem.Name = "extractChannelToolStripMenuItem";
      this.extractChannelToolStripMenuItem.Text = "Extract Channel";
      // 
      // extractRedToolStripMenuItem1
      // 
      this.extractRedToolStripMenuItem1.Name = "extractRedToolStripMenuItem1";
      this.extractRedToolStripMenuItem1.Text = "Red";
      this.extractRedToolStripMenuItem1.Click += new System.EventHandler(this.extractRedToolStripMenuItem_Click);
      // 
      // extractGreenToolStripMenuItem1
      // 
      this.extractGreenToolStripMenuItem1.Name = "extractGreenToolStripMenuItem1";
      this.extractGreenToolStripMenuItem1.Text = "Green";
      this.extractGreenToolStripMenuItem1.Click += new System.EventHandler(this.extractGreenToolStripMenuItem_Click);
      // 
      // extractBlueToolStripMenuItem1
      // 
      this.extractBlueToolStripMenuItem1.Name = "extractBlueToolStripMenuItem1";
      this.extractBlueToolStripMenuItem1.Text = "Blue";
      this.extractBlueToolStripMenuItem1.Click += new System.EventHandler(this.extractBlueToolStripMenuItem_Click);
      // 
      // colorCycleToolStripMenuItem
      // 
      this.colorCycleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.gBRToolStripMenuItem,
      this.bRGToolStripMenuItem,
      this.bGRToolStripMenuItem,
      this.gRBToolStripMenuItem,
      this.rBGToolStripMenuItem});
      this.colorCycleToolStripMenuItem.Name = "colorCycleToolStripMenuItem";
      this.colorCycleToolStripMenuItem.Text = "Color Cycle";
      // 
      // gBRToolStripMenuItem
      // 
      this.gBRToolStripMenuItem.Name = "gBRToolStripMenuItem";
      this.gBRToolStripMenuItem.Text = "GBR";
      this.gBRToolStripMenuItem.Click += new System.EventHandler(this.gBRToolStripMenuItem_Click);
      // 
      // bRGToolStripMenuItem
      // 
      this.bRGToolStripMenuItem.Name = "bRGToolStripMenuItem";
      this.bRGToolStripMenuItem.Text = "BRG";
      this.bRGToolStripMenuItem.Click += new System.EventHandler(this.bRGToolStripMenuItem_Click);
      // 
      // bGRToolStripMenuItem
      // 
      this.bGRToolStripMenuItem.Name = "bGRToolStripMenuItem";
      this.bGRToolStripMenuItem.Text = "BGR";
      this.bGRToolStripMenuItem.Click += new System.EventHandler(this.bGRToolStripMenuItem_Click);
      // 
      // gRBToolStripMenuItem
      // 
      this.gRBToolStripMenuItem.Name = "gRBToolStripMenuItem";
      this.gRBToolStripMenuItem.Text = "GRB";
      this.gRBToolStripMenuItem.Click += new System.EventHandler(this.gRBToolStripMenuItem_Click);
      // 
      // rBGToolStripMenuItem
      // 
      this.rBGToolStripMenuItem.Name = "rBGToolStripMenuItem";
      this.rBGToolStripMenuItem.Text = "RBG";
      this.rBGToolStripMenuItem.Click += new System.EventHandler(this.rBGToolStripMenuItem_Click);
      // 
      // alphaChannelToolStripMenuItem
      // 
      this.alphaChannelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.extractAlphaToolStripMenuItem1,
      this.invertAlphaToolStripMenuItem,
      this.stripAlphaToolStripMenuItem,
      this.optimizeAlphaToolStripMenuItem});
      this.alphaChannelToolStripMenuItem.Name = "alphaChannelToolStripMenuItem";
      this.alphaChannelToolStripMenuItem.Text = "Alpha Channel";
      // 
      // extractAlphaToolStripMenuItem1
      // 
      this.extractAlphaToolStripMenuItem1.Name = "extractAlphaToolStripMenuItem1";
      this.extractAlphaToolStripMenuItem1.Text = "Extract Alpha";
      this.extractAlphaToolStripMenuItem1.Click += new System.EventHandler(this.extractAlphaToolStripMenuItem_Click);
      // 
      // invertAlphaToolStripMenuItem
      // 
      this.invertAlphaToolStripMenuItem.Name = "invertAlphaToolStripMenuItem";
      this.invertAlphaToolStripMenuItem.Text = "Invert Alpha";
      this.invertAlphaToolStripMenuItem.Click += new System.EventHandler(this.invertAlphaToolStripMenuItem_Click);
      // 
      // stripAlphaToolStripMenuItem
      // 
      this.stripAlphaToolStripMenuItem.Name = "stripAlphaToolStripMenuItem";
      this.stripAlphaToolStripMenuItem.Text = "Strip Alpha";
      this.stripAlphaToolStripMenuItem.Click += new System.EventHandler(this.stripAlphaToolStripMenuItem_Click);
      // 
      // optimizeAlphaToolStripMenuItem
      // 
      this.optimizeAlphaToolStripMenuItem.Name = "optimizeAlphaToolStripMenuItem";
      this.optimizeAlphaToolStripMenuItem.Text = "Optimize Alpha";
      this.optimizeAlphaToolStripMenuItem.Click += new System.EventHandler(this.optimizeAlphaToolStripMenuItem_Click);
      // 
      // shapingToolStripMenuItem
      // 
      this.shapingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.autoBorderToolStripMenuItem1,
      this.cropToolStripMenuItem});
      this.shapingToolStripMenuItem.Name = "shapingToolStripMenuItem";
      this.shapingToolStripMenuItem.Text = "Shaping";
      // 
      // autoBorderToolStripMenuItem1
      // 
      this.autoBorderToolStripMenuItem1.Name = "autoBorderToolStripMenuItem1";
      this.autoBorderToolStripMenuItem1.Text = "Auto Border";
      this.autoBorderToolStripMenuItem1.Click += new System.EventHandler(this.autoBorderToolStripMenuItem_Click);
      // 
      // cropToolStripMenuItem
      // 
      this.cropToolStripMenuItem.Name = "cropToolStripMenuItem";
      this.cropToolStripMenuItem.Text = "Crop";
      this.cropToolStripMenuItem.Click += new System.EventHandler(this.cropToolStripMenuItem_Click);
      // 
      // imageEffectsToolStripMenuItem
      // 
      this.imageEffectsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.oilPaintToolStripMenuItem,
      this.mosaicToolStripMenuItem,
      this.ghostToolStripMenuItem,
      this.digiPaintToolStripMenuItem,
      this.scatterToolStripMenuItem});
      this.imageEffectsToolStripMenuItem.Name = "imageEffectsToolStripMenuItem";
      this.imageEffectsToolStripMenuItem.Text = "Image Effects";
      // 
      // oilPaintToolStripMenuItem
      // 
      this.oilPaintToolStripMenuItem.Name = "oilPaintToolStripMenuItem";
      this.oilPaintToolStripMenuItem.Text = "Oil Paint";
      this.oilPaintToolStripMenuItem.Click += new System.EventHandler(this.oilpaintToolStripMenuItem_Click);
      // 
      // mosaicToolStripMenuItem
      // 
      this.mosaicToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toolStripMenuItemMosaic2,
      this.toolStripMenuItemMosaic4,
      this.toolStripMenuItemMosaic8,
      this.toolStripMenuItemMosaic16,
      this.toolStripMenuItemMosaic32});
      this.mosaicToolStripMenuItem.Name = "mosaicToolStripMenuItem";
      this.mosaicToolStripMenuItem.Text = "Mosaic";
      // 
      // toolStripMenuItemMosaic2
      // 
      this.toolStripMenuItemMosaic2.Name = "toolStripMenuItemMosaic2";
      this.toolStripMenuItemMosaic2.Text = "2";
      this.toolStripMenuItemMosaic2.Click += new System.EventHandler(this.toolStripMenuItemMosaic2_Click);
      // 
      // toolStripMenuItemMosaic4
      // 
      this.toolStripMenuItemMosaic4.Name = "toolStripMenuItemMosaic4";
      this.toolStripMenuItemMosaic4.Text = "4";
      this.toolStripMenuItemMosaic4.Click += new System.EventHandler(this.toolStripMenuItemMosaic4_Click);
      // 
      // toolStripMenuItemMosaic8
      // 
      this.toolStripMenuItemMosaic8.Name = "toolStripMenuItemMosaic8";
      this.toolStripMenuItemMosaic8.Text = "8";
      this.toolStripMenuItemMosaic8.Click += new System.EventHandler(this.toolStripMenuItemMosaic8_Click);
      // 
      // toolStripMenuItemMosaic16
      // 
      this.toolStripMenuItemMosaic16.Name = "toolStripMenuItemMosaic16";
      this.toolStripMenuItemMosaic16.Text = "16";
      this.toolStripMenuItemMosaic16.Click += new System.EventHandler(this.toolStripMenuItemMosaic16_Click);
      // 
      // toolStripMenuItemMosaic32
      // 
      this.toolStripMenuItemMosaic32.Name = "toolStripMenuItemMosaic32";
      this.toolStripMenuItemMosaic32.Text = "32";
      this.toolStripMenuItemMosaic32.Click += new System.EventHandler(this.toolStripMenuItemMosaic32_Click);
      // 
      // ghostToolStripMenuItem
      // 
      this.ghostToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.redToolStripMenuItem,
      this.greenToolStripMenuItem,
      this.blueToolStripMenuItem});
      this.ghostToolStripMenuItem.Name = "ghostToolStripMenuItem";
      this.ghostToolStripMenuItem.Text = "Ghost";
      // 
      // redToolStripMenuItem
      // 
      this.redToolStripMenuItem.Name = "redToolStripMenuItem";
      this.redToolStripMenuItem.Text = "Red";
      this.redToolStripMenuItem.Click += new System.EventHandler(this.redToolStripMenuItem_Click);
      // 
      // greenToolStripMenuItem
      // 
      this.greenToolStripMenuItem.Name = "greenToolStripMenuItem";
      this.greenToolStripMenuItem.Text = "Green";
      this.greenToolStripMenuItem.Click += new System.EventHandler(this.greenToolStripMenuItem_Click);
      // 
      // blueToolStripMenuItem
      // 
      this.blueToolStripMenuItem.Name = "blueToolStripMenuItem";
      this.blueToolStripMenuItem.Text = "Blue";
      this.blueToolStripMenuItem.Click += new System.EventHandler(this.blueToolStripMenuItem_Click);
      // 
      // digiPaintToolStripMenuItem
      // 
      this.digiPaintToolStripMenuItem.Name = "digiPaintToolStripMenuItem";
      this.digiPaintToolStripMenuItem.Text = "Digi Paint";
      this.digiPaintToolStripMenuItem.Click += new System.EventHandler(this.digipaintToolStripMenuItem_Click);
      // 
      // scatterToolStripMenuItem
      // 
      this.scatterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.xAxisToolStripMenuItem1,
      this.yAxisToolStripMenuItem1});
      this.scatterToolStripMenuItem.Name = "scatterToolStripMenuItem";
      this.scatterToolStripMenuItem.Text = "Scatter";
      // 
      // xAxisToolStripMenuItem1
      // 
      this.xAxisToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toolStripMenuItem2,
      this.toolStripMenuItem3});
      this.xAxisToolStripMenuItem1.Name = "xAxisToolStripMenuItem1";
      this.xAxisToolStripMenuItem1.Text = "X Axis";
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Text = "8";
      this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItemScatterX8_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      this.toolStripMenuItem3.Text = "16";
      this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItemScatterX16_Click);
      // 
      // yAxisToolStripMenuItem1
      // 
      this.yAxisToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toolStripMenuItem4,
      this.toolStripMenuItem5});
      this.yAxisToolStripMenuItem1.Name = "yAxisToolStripMenuItem1";
      this.yAxisToolStripMenuItem1.Text = "Y Axis";
      // 
      // toolStripMenuItem4
      // 
      this.toolStripMenuItem4.Name = "toolStripMenuItem4";
      this.toolStripMenuItem4.Text = "8";
      this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItemScatterY8_Click);
      // 
      // toolStripMenuItem5
      // 
      this.toolStripMenuItem5.Name = "toolStripMenuItem5";
      this.toolStripMenuItem5.Text = "16";
      this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItemScatterY16_Click);
      // 
      // repairToolStripMenuItem
      // 
      this.repairToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.flipNibblesToolStripMenuItem,
      this.endianSwapToolStripMenuItem,
      this.rGBBGRToolStripMenuItem});
      this.repairToolStripMenuItem.Name = "repairToolStripMenuItem";
      this.repairToolStripMenuItem.Text = "Repair";
      // 
      // flipNibblesToolStripMenuItem
      // 
      this.flipNibblesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.swapToolStripMenuItem,
      this.minusLowToolStripMenuItem,
      this.minusHighToolStripMenuItem,
      this.shiftLowToolStripMenuItem,
      this.shiftHighToolStripMenuItem,
      this.doubleLowToolStripMenuItem,
      this.doubleHighToolStripMenuItem});
      this.flipNibblesToolStripMenuItem.Name = "flipNibblesToolStripMenuItem";
      this.flipNibblesToolStripMenuItem.Text = "Flip Nibbles";
      // 
      // swapToolStripMenuItem
      // 
      this.swapToolStripMenuItem.Name = "swapToolStripMenuItem";
      this.swapToolStripMenuItem.Text = "Swap";
      this.swapToolStripMenuItem.Click += new System.EventHandler(this.swapToolStripMenuItem_Click);
      // 
      // minusLowToolStripMenuItem
      // 
      this.minusLowToolStripMenuItem.Name = "minusLowToolStripMenuItem";
      this.minusLowToolStripMenuItem.Text = "Minus Low";
      this.minusLowToolStripMenuItem.Click += new System.EventHandler(this.minusLowToolStripMenuItem_Click);
      // 
      // minusHighToolStripMenuItem
      // 
      this.minusHighToolStripMenuItem.Name = "minusHighToolStripMenuItem";
      this.minusHighToolStripMenuItem.Text = "Minus High";
      this.minusHighToolStripMenuItem.Click += new System.EventHandler(this.minusHighToolStripMenuItem_Click);
      // 
      // shiftLowToolStripMenuItem
      // 
      this.shiftLowToolStripMenuItem.Name = "shiftLowToolStripMenuItem";
      this.shiftLowToolStripMenuItem.Text = "Shift Low";
      this.shiftLowToolStripMenuItem.Click += new System.EventHandler(this.shiftLowToolStripMenuItem_Click);
      // 
      // shiftHighToolStripMenuItem
      // 
      this.shiftHighToolStripMenuItem.Name = "shiftHighToolStripMenuItem";
      this.shiftHighToolStripMenuItem.Text = "Shift High";
      this.shiftHighToolStripMenuItem.Click += new System.EventHandler(this.shiftHighToolStripMenuItem_Click);
      // 
      // doubleLowToolStripMenuItem
      // 
      this.doubleLowToolStripMenuItem.Name = "doubleLowToolStripMenuItem";
      this.doubleLowToolStripMenuItem.Text = "Double Low";
      this.doubleLowToolStripMenuItem.Click += new System.EventHandler(this.doubleLowToolStripMenuItem_Click);
      // 
      // doubleHighToolStripMenuItem
      // 
      this.doubleHighToolStripMenuItem.Name = "doubleHighToolStripMenuItem";
      this.doubleHighToolStripMenuItem.Text = "Double High";
      this.doubleHighToolStripMenuItem.Click += new System.EventHandler(this.doubleHighToolStripMenuItem_Click);
      // 
      // endianSwapToolStripMenuItem
      // 
      this.endianSwapToolStripMenuItem.Name = "endianSwapToolStripMenuItem";
      this.endianSwapToolStripMenuItem.Text = "Endian Swap";
      this.endianSwapToolStripMenuItem.Click += new System.EventHandler(this.endianSwapToolStripMenuItem_Click);
      // 
      // rGBBGRToolStripMenuItem
      // 
      this.rGBBGRToolStripMenuItem.Name = "rGBBGRToolStripMenuItem";
      this.rGBBGRToolStripMenuItem.Text = "RGB <> BGR";
      this.rGBBGRToolStripMenuItem.Click += new System.EventHandler(this.rGBBGRToolStripMenuItem_Click);
      // 
      // redEyeFixToolStripMenuItem
      // 
      this.redEyeFixToolStripMenuItem.Name = "redEyeFixToolStripMenuItem";
      this.redEyeFixToolStripMenuItem.Text = "Red Eye Fix";
      this.redEyeFixToolStripMenuItem.Click += new System.EventHandler(this.redEyeFixToolStripMenuItem_Click);
      // 
      // hDRToolsToolStripMenuItem
      // 
      this.hDRToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.hDRTabletToolStripMenuItem});
      this.hDRToolsToolStripMenuItem.Name = "hDRToolsToolStripMenuItem";
      this.hDRToolsToolStripMenuItem.Text = "HDR Tools";
      // 
      // hDRTabletToolStripMenuItem
      // 
      this.hDRTabletToolStripMenuItem.Name = "hDRTabletToolStripMenuItem";
      this.hDRTabletToolStripMenuItem.Text = "HDR Tablet";
      this.hDRTabletToolStripMenuItem.Click += new System.EventHandler(this.hDRTabletToolStripMenuItem_Click);
      // 
      // operatorFullListToolStripMenuItem
      // 
      this.operatorFullListToolStripMenuItem.Name = "operatorFullListToolStripMenuItem";
      this.operatorFullListToolStripMenuItem.Text = "Operator Full List";
      this.operatorFullListToolStripMenuItem.Click += new System.EventHandler(this.operatorFullListToolStripMenuItem_Click);
      // 
      // optionsToolStripMenuItem
      // 
      this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.sVOperatorDefaultsToolStripMenuItem,
      this.sVObjectDefaultsToolStripMenuItem});
      this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
      this.optionsToolStripMenuItem.Text = "&Options";
      // 
      // sVOperatorDefaultsToolStripMenuItem
      // 
      this.sVOperatorDefaultsToolStripMenuItem.Name = "sVOperatorDefaultsToolStripMenuItem";
      this.sVOperatorDefaultsToolStripMenuItem.Text = "SV Operator Defaults";
      this.sVOperatorDefaultsToolStripMenuItem.Click += new System.EventHandler(this.sVOperatorDefaultsToolStripMenuItem_Click);
      // 
      // sVObjectDefaultsToolStripMenuItem
      // 
      this.sVObjectDefaultsToolStripMenuItem.Name = "sVObjectDefaultsToolStripMenuItem";
      this.sVObjectDefaultsToolStripMenuItem.Text = "SV Object Defaults";
      this.sVObjectDefaultsToolStripMenuItem.Click += new System.EventHandler(this.sVObjectDefaultsToolStripMenuItem_Click);
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.contentsToolStripMenuItem,
      this.onlineUpdateToolStripMenuItem,
      this.checkForAddOnsToolStripMenuItem,
      this.onlineSupportToolStripMenuItem,
      this.visitAuthorWebsiteToolStripMenuItem,
      this.programInstanceInfoToolStripMenuItem,
      this.aboutToolStripMenuItem});
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      this.helpToolStripMenuItem.Text = "&Help";
      // 
      // contentsToolStripMenuItem
      // 
      this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
      this.contentsToolStripMenuItem.Text = "&Contents";
      this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
      // 
      // onlineUpdateToolStripMenuItem
      // 
      this.onlineUpdateToolStripMenuItem.Name = "onlineUpdateToolStripMenuItem";
      this.onlineUpdateToolStripMenuItem.Text = "Online Update";
      this.onlineUpdateToolStripMenuItem.Click += new System.EventHandler(this.onlineUpdateToolStripMenuItem_Click);
      // 
      // checkForAddOnsToolStripMenuItem
      // 
      this.checkForAddOnsToolStripMenuItem.Name = "checkForAddOnsToolStripMenuItem";
      this.checkForAddOnsToolStripMenuItem.Text = "Check For Add Ons";
      this.checkForAddOnsToolStripMenuItem.Click += new System.EventHandler(this.checkForAddOnsToolStripMenuItem_Click);
      // 
      // onlineSupportToolStripMenuItem
      // 
      this.onlineSupportToolStripMenuItem.Name = "onlineSupportToolStripMenuItem";
      this.onlineSupportToolStripMenuItem.Text = "Online Support";
      this.onlineSupportToolStripMenuItem.Click += new System.EventHandler(this.onlineSupportToolStripMenuItem_Click);
      // 
      // visitAuthorWebsiteToolStripMenuItem
      // 
      this.visitAuthorWebsiteToolStripMenuItem.Name = "visitAuthorWebsiteToolStripMenuItem";
      this.visitAuthorWebsiteToolStripMenuItem.Text = "Visit Author Website";
      this.visitAuthorWebsiteToolStripMenuItem.Click += new System.EventHandler(this.visitAuthorWebsiteToolStripMenuItem_Click);
      // 
      // programInstanceInfoToolStripMenuItem
      // 
      this.programInstanceInfoToolStripMenuItem.Name = "programInstanceInfoToolStripMenuItem";
      this.programInstanceInfoToolStripMenuItem.Text = "Program Instance Info";
      this.programInstanceInfoToolStripMenuItem.Click += new System.EventHandler(this.programInstanceInfoToolStripMenuItem_Click);
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      this.aboutToolStripMenuItem.Text = "&About...";
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // toolStripMain
      // 
      this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toolStripLoad,
      this.toolStripSave,
      this.toolStripView,
      this.toolStripFromClip,
      this.toolStripToClip,
      this.toolStripDiaShow,
      this.toolStripButtonScreenshot,
      this.toolStripButtonScan,
      this.toolStripButtonPrint});
      this.toolStripMain.Location = new System.Drawing.Point(0, 24);
      this.toolStripMain.Name = "toolStripMain";
      this.toolStripMain.Size = new System.Drawing.Size(1000, 25);
      this.toolStripMain.TabIndex = 1;
      this.toolStripMain.Text = "toolStripMain";
      // 
      // toolStripLoad
      // 
      this.toolStripLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripLoad.Name = "toolStripLoad";
      this.toolStripLoad.Text = "Load";
      this.toolStripLoad.Click += new System.EventHandler(this.toolStripLoad_Click);
      // 
      // toolStripSave
      // 
      this.toolStripSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripSave.Name = "toolStripSave";
      this.toolStripSave.Text = "Save";
      this.toolStripSave.Click += new System.EventHandler(this.toolStripSave_Click);
      // 
      // toolStripView
      // 
      this.toolStripView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripView.Name = "toolStripView";
      this.toolStripView.Text = "View";
      this.toolStripView.Click += new System.EventHandler(this.toolStripView_Click);
      // 
      // toolStripFromClip
      // 
      this.toolStripFromClip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripFromClip.Name = "toolStripFromClip";
      this.toolStripFromClip.Text = "From Clip";
      this.toolStripFromClip.Click += new System.EventHandler(this.openFromClipboardToolStripMenuItem_Click);
      // 
      // toolStripToClip
      // 
      this.toolStripToClip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripToClip.Name = "toolStripToClip";
      this.toolStripToClip.Text = "To Clip";
      this.toolStripToClip.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
      // 
      // toolStripDiaShow
      // 
      this.toolStripDiaShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripDiaShow.Name = "toolStripDiaShow";
      this.toolStripDiaShow.Text = "Dia Show";
      this.toolStripDiaShow.Click += new System.EventHandler(this.toolStripDiaShow_Click);
      // 
      // toolStripButtonScreenshot
      // 
      this.toolStripButtonScreenshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButtonScreenshot.Name = "toolStripButtonScreenshot";
      this.toolStripButtonScreenshot.Text = "Screenshot";
      this.toolStripButtonScreenshot.Click += new System.EventHandler(this.toolStripButtonScreenshot_Click);
      // 
      // toolStripButtonScan
      // 
      this.toolStripButtonScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButtonScan.Name = "toolStripButtonScan";
      this.toolStripButtonScan.Text = "Scan";
      this.toolStripButtonScan.Click += new System.EventHandler(this.scannerToolStripMenuItem_Click);
      // 
      // toolStripButtonPrint
      // 
      this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButtonPrint.Name = "toolStripButtonPrint";
      this.toolStripButtonPrint.Text = "Print";
      this.toolStripButtonPrint.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
      // 
      // pictureBoxPreview
      // 
      this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pictureBoxPreview.Location = new System.Drawing.Point(12, 56);
      this.pictureBoxPreview.Name = "pictureBoxPreview";
      this.pictureBoxPreview.Size = new System.Drawing.Size(520, 390);
      this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBoxPreview.TabStop = false;
      this.pictureBoxPreview.Click += new System.EventHandler(this.pictureBoxPreview_Click);
      // 
      // labelFileName
      // 
      this.labelFileName.Location = new System.Drawing.Point(12, 452);
      this.labelFileName.Name = "labelFileName";
      this.labelFileName.Size = new System.Drawing.Size(520, 16);
      this.labelFileName.TabIndex = 3;
      this.labelFileName.Text = "No file loaded";
      // 
      // labelFileInfo
      // 
      this.labelFileInfo.Location = new System.Drawing.Point(12, 470);
      this.labelFileInfo.Name = "labelFileInfo";
      this.labelFileInfo.Size = new System.Drawing.Size(520, 16);
      this.labelFileInfo.TabIndex = 4;
      this.labelFileInfo.Text = "";
      // 
      // labelSubType
      // 
      this.labelSubType.Location = new System.Drawing.Point(12, 488);
      this.labelSubType.Name = "labelSubType";
      this.labelSubType.Size = new System.Drawing.Size(520, 16);
      this.labelSubType.TabIndex = 5;
      this.labelSubType.Text = "";
      // 
      // labelFileFormat
      // 
      this.labelFileFormat.Location = new System.Drawing.Point(12, 506);
      this.labelFileFormat.Name = "labelFileFormat";
      this.labelFileFormat.Size = new System.Drawing.Size(520, 16);
      this.labelFileFormat.TabIndex = 6;
      this.labelFileFormat.Text = "";
      // 
      // labelFileFlags
      // 
      this.labelFileFlags.Location = new System.Drawing.Point(12, 524);
      this.labelFileFlags.Name = "labelFileFlags";
      this.labelFileFlags.Size = new System.Drawing.Size(520, 16);
      this.labelFileFlags.TabIndex = 7;
      this.labelFileFlags.Text = "";
      // 
      // labelMetaData
      // 
      this.labelMetaData.Location = new System.Drawing.Point(12, 542);
      this.labelMetaData.Name = "labelMetaData";
      this.labelMetaData.Size = new System.Drawing.Size(520, 16);
      this.labelMetaData.TabIndex = 8;
      this.labelMetaData.Text = "";
      // 
      // buttonView
      // 
      this.buttonView.Location = new System.Drawing.Point(12, 564);
      this.buttonView.Name = "buttonView";
      this.buttonView.Size = new System.Drawing.Size(60, 23);
      this.buttonView.TabIndex = 9;
      this.buttonView.Text = "View";
      this.buttonView.UseVisualStyleBackColor = true;
      this.buttonView.Click += new System.EventHandler(this.toolStripView_Click);
      // 
      // buttonBackward
      // 
      this.buttonBackward.Location = new System.Drawing.Point(78, 564);
      this.buttonBackward.Name = "buttonBackward";
      this.buttonBackward.Size = new System.Drawing.Size(40, 23);
      this.buttonBackward.TabIndex = 10;
      this.buttonBackward.Text = "<";
      this.buttonBackward.UseVisualStyleBackColor = true;
      this.buttonBackward.Click += new System.EventHandler(this.buttonBackward_Click);
      // 
      // buttonForward
      // 
      this.buttonForward.Location = new System.Drawing.Point(124, 564);
      this.buttonForward.Name = "buttonForward";
      this.buttonForward.Size = new System.Drawing.Size(40, 23);
      this.buttonForward.TabIndex = 11;
      this.buttonForward.Text = ">";
      this.buttonForward.UseVisualStyleBackColor = true;
      this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
      // 
      // buttonFullBackward
      // 
      this.buttonFullBackward.Location = new System.Drawing.Point(170, 564);
      this.buttonFullBackward.Name = "buttonFullBackward";
      this.buttonFullBackward.Size = new System.Drawing.Size(40, 23);
      this.buttonFullBackward.TabIndex = 12;
      this.buttonFullBackward.Text = "|<";
      this.buttonFullBackward.UseVisualStyleBackColor = true;
      this.buttonFullBackward.Click += new System.EventHandler(this.buttonFullBackward_Click);
      // 
      // buttonFullForward
      // 
      this.buttonFullForward.Location = new System.Drawing.Point(216, 564);
      this.buttonFullForward.Name = "buttonFullForward";
      this.buttonFullForward.Size = new System.Drawing.Size(40, 23);
      this.buttonFullForward.TabIndex = 13;
      this.buttonFullForward.Text = ">|";
      this.buttonFullForward.UseVisualStyleBackColor = true;
      this.buttonFullForward.Click += new System.EventHandler(this.buttonFullForward_Click);
      // 
      // labelBackFwd
      // 
      this.labelBackFwd.Location = new System.Drawing.Point(262, 568);
      this.labelBackFwd.Name = "labelBackFwd";
      this.labelBackFwd.Size = new System.Drawing.Size(270, 16);
      this.labelBackFwd.TabIndex = 14;
      this.labelBackFwd.Text = "       View            <       >        |<      >|";
      // 
      // Layer0
      // 
      this.Layer0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.Layer0.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.Layer0.Location = new System.Drawing.Point(12, 596);
      this.Layer0.Name = "Layer0";
      this.Layer0.Size = new System.Drawing.Size(36, 23);
      this.Layer0.TabIndex = 15;
      this.Layer0.Text = "0";
      this.Layer0.UseVisualStyleBackColor = true;
      this.Layer0.Click += new System.EventHandler(this.Layer0_Click);
      // 
      // Layer1
      // 
      this.Layer1.ForeColor = System.Drawing.SystemColors.Highlight;
      this.Layer1.Location = new System.Drawing.Point(52, 596);
      this.Layer1.Name = "Layer1";
      this.Layer1.Size = new System.Drawing.Size(36, 23);
      this.Layer1.TabIndex = 16;
      this.Layer1.Text = "1";
      this.Layer1.UseVisualStyleBackColor = true;
      this.Layer1.Click += new System.EventHandler(this.Layer1_Click);
      // 
      // Layer2
      // 
      this.Layer2.ForeColor = System.Drawing.SystemColors.Highlight;
      this.Layer2.Location = new System.Drawing.Point(92, 596);
      this.Layer2.Name = "Layer2";
      this.Layer2.Size = new System.Drawing.Size(36, 23);
      this.Layer2.TabIndex = 17;
      this.Layer2.Text = "2";
      this.Layer2.UseVisualStyleBackColor = true;
      this.Layer2.Click += new System.EventHandler(this.Layer2_Click);
      // 
      // Layer3
      // 
      this.Layer3.ForeColor = System.Drawing.SystemColors.Highlight;
      this.Layer3.Location = new System.Drawing.Point(132, 596);
      this.Layer3.Name = "Layer3";
      this.Layer3.Size = new System.Drawing.Size(36, 23);
      this.Layer3.TabIndex = 18;
      this.Layer3.Text = "3";
      this.Layer3.UseVisualStyleBackColor = true;
      this.Layer3.Click += new System.EventHandler(this.Layer3_Click);
      // 
      // Layer4
      // 
      this.Layer4.ForeColor = System.Drawing.SystemColors.Highlight;
      this.Layer4.Location = new System.Drawing.Point(172, 596);
      this.Layer4.Name = "Layer4";
      this.Layer4.Size = new System.Drawing.Size(36, 23);
      this.Layer4.TabIndex = 19;
      this.Layer4.Text = "4";
      this.Layer4.UseVisualStyleBackColor = true;
      this.Layer4.Click += new System.EventHandler(this.Layer4_Click);
      // 
      // Layer5
      // 
      this.Layer5.ForeColor = System.Drawing.SystemColors.Highlight;
      this.Layer5.Location = new System.Drawing.Point(212, 596);
      this.Layer5.Name = "Layer5";
      this.Layer5.Size = new System.Drawing.Size(36, 23);
      this.Layer5.TabIndex = 20;
      this.Layer5.Text = "5";
      this.Layer5.UseVisualStyleBackColor = true;
      this.Layer5.Click += new System.EventHandler(this.Layer5_Click);
      // 
      // Layer6
      // 
      this.Layer6.ForeColor = System.Drawing.SystemColors.Highlight;
      this.Layer6.Location = new System.Drawing.Point(252, 596);
      this.Layer6.Name = "Layer6";
      this.Layer6.Size = new System.Drawing.Size(36, 23);
      this.Layer6.TabIndex = 21;
      this.Layer6.Text = "6";
      this.Layer6.UseVisualStyleBackColor = true;
      this.Layer6.Click += new System.EventHandler(this.Layer6_Click);
      // 
      // Layer7
      // 
      this.Layer7.ForeColor = System.Drawing.SystemColors.Highlight;
      this.Layer7.Location = new System.Drawing.Point(292, 596);
      this.Layer7.Name = "Layer7";
      this.Layer7.Size = new System.Drawing.Size(36, 23);
      this.Layer7.TabIndex = 22;
      this.Layer7.Text = "7";
      this.Layer7.UseVisualStyleBackColor = true;
      this.Layer7.Click += new System.EventHandler(this.Layer7_Click);
      // 
      // LayerX
      // 
      this.LayerX.Location = new System.Drawing.Point(332, 596);
      this.LayerX.Name = "LayerX";
      this.LayerX.Size = new System.Drawing.Size(36, 23);
      this.LayerX.TabIndex = 23;
      this.LayerX.Text = "X";
      this.LayerX.UseVisualStyleBackColor = true;
      this.LayerX.Click += new System.EventHandler(this.LayerX_Click);
      // 
      // LayerEdit
      // 
      this.LayerEdit.Location = new System.Drawing.Point(374, 596);
      this.LayerEdit.Name = "LayerEdit";
      this.LayerEdit.Size = new System.Drawing.Size(60, 23);
      this.LayerEdit.TabIndex = 24;
      this.LayerEdit.Text = "Edit";
      this.LayerEdit.UseVisualStyleBackColor = true;
      this.LayerEdit.Click += new System.EventHandler(this.LayerEdit_Click);
      // 
      // buttonStatus
      // 
      this.buttonStatus.Location = new System.Drawing.Point(12, 632);
      this.buttonStatus.Name = "buttonStatus";
      this.buttonStatus.Size = new System.Drawing.Size(20, 20);
      this.buttonStatus.TabIndex = 25;
      this.buttonStatus.Text = "";
      this.buttonStatus.UseVisualStyleBackColor = true;
      // 
      // labelStatus
      // 
      this.labelStatus.Location = new System.Drawing.Point(38, 634);
      this.labelStatus.Name = "labelStatus";
      this.labelStatus.Size = new System.Drawing.Size(600, 16);
      this.labelStatus.TabIndex = 26;
      this.labelStatus.Text = "";
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(644, 632);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(344, 20);
      this.progressBar1.TabIndex = 27;
      // 
      // pictureBox2
      // 
      this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pictureBox2.Location = new System.Drawing.Point(868, 56);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(120, 60);
      this.pictureBox2.TabStop = false;
      this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
      // 
      // buttonUnReg
      // 
      this.buttonUnReg.Location = new System.Drawing.Point(544, 56);
      this.buttonUnReg.Name = "buttonUnReg";
      this.buttonUnReg.Size = new System.Drawing.Size(110, 23);
      this.buttonUnReg.TabIndex = 29;
      this.buttonUnReg.Text = "Unregistered";
      this.buttonUnReg.UseVisualStyleBackColor = true;
      this.buttonUnReg.Click += new System.EventHandler(this.buttonUnReg_Click);
      // 
      // buttonPayPal
      // 
      this.buttonPayPal.Location = new System.Drawing.Point(660, 56);
      this.buttonPayPal.Name = "buttonPayPal";
      this.buttonPayPal.Size = new System.Drawing.Size(80, 23);
      this.buttonPayPal.TabIndex = 30;
      this.buttonPayPal.Text = "PayPal";
      this.buttonPayPal.UseVisualStyleBackColor = true;
      this.buttonPayPal.Click += new System.EventHandler(this.buttonPayPal_Click);
      // 
      // groupBoxLoadSave
      // 
      this.groupBoxLoadSave.Controls.Add(this.comboBoxFormat);
      this.groupBoxLoadSave.Controls.Add(this.comboBoxSubFormat);
      this.groupBoxLoadSave.Controls.Add(this.buttonConfig);
      this.groupBoxLoadSave.Controls.Add(this.checkBoxMetaLoad);
      this.groupBoxLoadSave.Controls.Add(this.checkBoxRotate);
      this.groupBoxLoadSave.Controls.Add(this.checkBoxMetaSave);
      this.groupBoxLoadSave.Location = new System.Drawing.Point(544, 122);
      this.groupBoxLoadSave.Name = "groupBoxLoadSave";
      this.groupBoxLoadSave.Size = new System.Drawing.Size(444, 110);
      this.groupBoxLoadSave.TabIndex = 31;
      this.groupBoxLoadSave.Text = "Load / Save";
      // 
      // comboBoxFormat
      // 
      this.comboBoxFormat.FormattingEnabled = true;
      this.comboBoxFormat.Location = new System.Drawing.Point(8, 20);
      this.comboBoxFormat.Name = "comboBoxFormat";
      this.comboBoxFormat.Size = new System.Drawing.Size(140, 21);
      this.comboBoxFormat.TabIndex = 32;
      this.comboBoxFormat.TextChanged += new System.EventHandler(this.comboBoxFormat_TextChanged);
      // 
      // comboBoxSubFormat
      // 
      this.comboBoxSubFormat.FormattingEnabled = true;
      this.comboBoxSubFormat.Location = new System.Drawing.Point(154, 20);
      this.comboBoxSubFormat.Name = "comboBoxSubFormat";
      this.comboBoxSubFormat.Size = new System.Drawing.Size(140, 21);
      this.comboBoxSubFormat.TabIndex = 33;
      this.comboBoxSubFormat.TextChanged += new System.EventHandler(this.comboBoxSubFormat_TextChanged);
      // 
      // buttonConfig
      // 
      this.buttonConfig.Location = new System.Drawing.Point(300, 19);
      this.buttonConfig.Name = "buttonConfig";
      this.buttonConfig.Size = new System.Drawing.Size(70, 23);
      this.buttonConfig.TabIndex = 34;
      this.buttonConfig.Text = "Config";
      this.buttonConfig.UseVisualStyleBackColor = true;
      this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
      // 
      // checkBoxMetaLoad
      // 
      this.checkBoxMetaLoad.AutoSize = true;
      this.checkBoxMetaLoad.Checked = true;
      this.checkBoxMetaLoad.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxMetaLoad.Location = new System.Drawing.Point(8, 50);
      this.checkBoxMetaLoad.Name = "checkBoxMetaLoad";
      this.checkBoxMetaLoad.Size = new System.Drawing.Size(100, 17);
      this.checkBoxMetaLoad.TabIndex = 35;
      this.checkBoxMetaLoad.Text = "Meta Load";
      this.checkBoxMetaLoad.UseVisualStyleBackColor = true;
      this.checkBoxMetaLoad.CheckedChanged += new System.EventHandler(this.checkBoxMetaLoad_CheckedChanged);
      // 
      // checkBoxRotate
      // 
      this.checkBoxRotate.AutoSize = true;
      this.checkBoxRotate.Checked = true;
      this.checkBoxRotate.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxRotate.Location = new System.Drawing.Point(114, 50);
      this.checkBoxRotate.Name = "checkBoxRotate";
      this.checkBoxRotate.Size = new System.Drawing.Size(100, 17);
      this.checkBoxRotate.TabIndex = 36;
      this.checkBoxRotate.Text = "Auto Rotate";
      this.checkBoxRotate.UseVisualStyleBackColor = true;
      // 
      // checkBoxMetaSave
      // 
      this.checkBoxMetaSave.AutoSize = true;
      this.checkBoxMetaSave.Checked = true;
      this.checkBoxMetaSave.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxMetaSave.Location = new System.Drawing.Point(220, 50);
      this.checkBoxMetaSave.Name = "checkBoxMetaSave";
      this.checkBoxMetaSave.Size = new System.Drawing.Size(100, 17);
      this.checkBoxMetaSave.TabIndex = 37;
      this.checkBoxMetaSave.Text = "Meta Save";
      this.checkBoxMetaSave.UseVisualStyleBackColor = true;
      // 
      // groupBoxViewDia
      // 
      this.groupBoxViewDia.Controls.Add(this.comboBoxViewMode);
      this.groupBoxViewDia.Controls.Add(this.checkBoxFullScreen);
      this.groupBoxViewDia.Controls.Add(this.checkBoxFixedSize);
      this.groupBoxViewDia.Controls.Add(this.numericFixWidth);
      this.groupBoxViewDia.Controls.Add(this.numericFixHeight);
      this.groupBoxViewDia.Controls.Add(this.checkBoxDiaTimer);
      this.groupBoxViewDia.Controls.Add(this.numericDiaTimer);
      this.groupBoxViewDia.Controls.Add(this.checkBoxLoop);
      this.groupBoxViewDia.Controls.Add(this.checkBoxAlpha);
      this.groupBoxViewDia.Controls.Add(this.checkBoxAutoCM);
      this.groupBoxViewDia.Controls.Add(this.checkBoxBackFwd);
      this.groupBoxViewDia.Location = new System.Drawing.Point(544, 238);
      this.groupBoxViewDia.Name = "groupBoxViewDia";
      this.groupBoxViewDia.Size = new System.Drawing.Size(444, 130);
      this.groupBoxViewDia.TabIndex = 38;
      this.groupBoxViewDia.Text = "View / Dia";
      // 
      // comboBoxViewMode
      // 
      this.comboBoxViewMode.FormattingEnabled = true;
      this.comboBoxViewMode.Items.AddRange(new object[] {
      "Normal"});
      this.comboBoxViewMode.Location = new System.Drawing.Point(8, 20);
      this.comboBoxViewMode.Name = "comboBoxViewMode";
      this.comboBoxViewMode.Size = new System.Drawing.Size(140, 21);
      this.comboBoxViewMode.TabIndex = 39;
      this.comboBoxViewMode.Text = "Normal";
      this.comboBoxViewMode.TextChanged += new System.EventHandler(this.comboBoxViewMode_TextChanged);
      // 
      // checkBoxFullScreen
      // 
      this.checkBoxFullScreen.AutoSize = true;
      this.checkBoxFullScreen.Location = new System.Drawing.Point(154, 22);
      this.checkBoxFullScreen.Name = "checkBoxFullScreen";
      this.checkBoxFullScreen.Size = new System.Drawing.Size(90, 17);
      this.checkBoxFullScreen.TabIndex = 40;
      this.checkBoxFullScreen.Text = "Full Screen";
      this.checkBoxFullScreen.UseVisualStyleBackColor = true;
      this.checkBoxFullScreen.Click += new System.EventHandler(this.checkBoxFullScreen_Click);
      // 
      // checkBoxFixedSize
      // 
      this.checkBoxFixedSize.AutoSize = true;
      this.checkBoxFixedSize.Location = new System.Drawing.Point(8, 50);
      this.checkBoxFixedSize.Name = "checkBoxFixedSize";
      this.checkBoxFixedSize.Size = new System.Drawing.Size(80, 17);
      this.checkBoxFixedSize.TabIndex = 41;
      this.checkBoxFixedSize.Text = "Fixed Size";
      this.checkBoxFixedSize.UseVisualStyleBackColor = true;
      // 
      // numericFixWidth
      // 
      this.numericFixWidth.Location = new System.Drawing.Point(94, 48);
      this.numericFixWidth.Maximum = new decimal(new int[] {
      10000,
      0,
      0,
      0});
      this.numericFixWidth.Name = "numericFixWidth";
      this.numericFixWidth.Size = new System.Drawing.Size(70, 20);
      this.numericFixWidth.TabIndex = 42;
      this.numericFixWidth.Value = new decimal(new int[] {
      800,
      0,
      0,
      0});
      // 
      // numericFixHeight
      // 
      this.numericFixHeight.Location = new System.Drawing.Point(170, 48);
      this.numericFixHeight.Maximum = new decimal(new int[] {
      10000,
      0,
      0,
      0});
      this.numericFixHeight.Name = "numericFixHeight";
      this.numericFixHeight.Size = new System.Drawing.Size(70, 20);
      this.numericFixHeight.TabIndex = 43;
      this.numericFixHeight.Value = new decimal(new int[] {
      600,
      0,
      0,
      0});
      // 
      // checkBoxDiaTimer
      // 
      this.checkBoxDiaTimer.AutoSize = true;
      this.checkBoxDiaTimer.Location = new System.Drawing.Point(8, 78);
      this.checkBoxDiaTimer.Name = "checkBoxDiaTimer";
      this.checkBoxDiaTimer.Size = new System.Drawing.Size(80, 17);
      this.checkBoxDiaTimer.TabIndex = 44;
      this.checkBoxDiaTimer.Text = "Timer";
      this.checkBoxDiaTimer.UseVisualStyleBackColor = true;
      // 
      // numericDiaTimer
      // 
      this.numericDiaTimer.Location = new System.Drawing.Point(94, 76);
      this.numericDiaTimer.Maximum = new decimal(new int[] {
      3600,
      0,
      0,
      0});
      this.numericDiaTimer.Minimum = new decimal(new int[] {
      1,
      0,
      0,
      0});
      this.numericDiaTimer.Name = "numericDiaTimer";
      this.numericDiaTimer.Size = new System.Drawing.Size(70, 20);
      this.numericDiaTimer.TabIndex = 45;
      this.numericDiaTimer.Value = new decimal(new int[] {
      5,
      0,
      0,
      0});
      // 
      // checkBoxLoop
      // 
      this.checkBoxLoop.AutoSize = true;
      this.checkBoxLoop.Location = new System.Drawing.Point(170, 78);
      this.checkBoxLoop.Name = "checkBoxLoop";
      this.checkBoxLoop.Size = new System.Drawing.Size(60, 17);
      this.checkBoxLoop.TabIndex = 46;
      this.checkBoxLoop.Text = "Loop";
      this.checkBoxLoop.UseVisualStyleBackColor = true;
      // 
      // checkBoxAlpha
      // 
      this.checkBoxAlpha.AutoSize = true;
      this.checkBoxAlpha.Location = new System.Drawing.Point(8, 104);
      this.checkBoxAlpha.Name = "checkBoxAlpha";
      this.checkBoxAlpha.Size = new System.Drawing.Size(60, 17);
      this.checkBoxAlpha.TabIndex = 47;
      this.checkBoxAlpha.Text = "Alpha";
      this.checkBoxAlpha.UseVisualStyleBackColor = true;
      this.checkBoxAlpha.CheckedChanged += new System.EventHandler(this.checkBoxAlpha_CheckedChanged);
      // 
      // checkBoxAutoCM
      // 
      this.checkBoxAutoCM.AutoSize = true;
      this.checkBoxAutoCM.Location = new System.Drawing.Point(94, 104);
      this.checkBoxAutoCM.Name = "checkBoxAutoCM";
      this.checkBoxAutoCM.Size = new System.Drawing.Size(70, 17);
      this.checkBoxAutoCM.TabIndex = 48;
      this.checkBoxAutoCM.Text = "Auto CM";
      this.checkBoxAutoCM.UseVisualStyleBackColor = true;
      this.checkBoxAutoCM.CheckedChanged += new System.EventHandler(this.checkBoxAutoCM_CheckedChanged);
      // 
      // checkBoxBackFwd
      // 
      this.checkBoxBackFwd.AutoSize = true;
      this.checkBoxBackFwd.Location = new System.Drawing.Point(260, 104);
      this.checkBoxBackFwd.Name = "checkBoxBackFwd";
      this.checkBoxBackFwd.Size = new System.Drawing.Size(150, 17);
      this.checkBoxBackFwd.TabIndex = 49;
      this.checkBoxBackFwd.Text = "Hide Back/Fwd Hint";
      this.checkBoxBackFwd.UseVisualStyleBackColor = true;
      this.checkBoxBackFwd.CheckedChanged += new System.EventHandler(this.checkBoxBackFwd_CheckedChanged);
      // 
      // groupBoxProcessing
      // 
      this.groupBoxProcessing.Controls.Add(this.checkBoxArea);
      this.groupBoxProcessing.Controls.Add(this.checkBoxAutoConv);
      this.groupBoxProcessing.Controls.Add(this.checkBoxUndo);
      this.groupBoxProcessing.Controls.Add(this.buttonArea);
      this.groupBoxProcessing.Controls.Add(this.buttonToggle);
      this.groupBoxProcessing.Controls.Add(this.labelArea);
      this.groupBoxProcessing.Controls.Add(this.labelAreaPos);
      this.groupBoxProcessing.Location = new System.Drawing.Point(544, 374);
      this.groupBoxProcessing.Name = "groupBoxProcessing";
      this.groupBoxProcessing.Size = new System.Drawing.Size(444, 80);
      this.groupBoxProcessing.TabIndex = 50;
      this.groupBoxProcessing.Text = "Processing";
      // 
      // checkBoxArea
      // 
      this.checkBoxArea.AutoSize = true;
      this.checkBoxArea.Location = new System.Drawing.Point(8, 22);
      this.checkBoxArea.Name = "checkBoxArea";
      this.checkBoxArea.Size = new System.Drawing.Size(100, 17);
      this.checkBoxArea.TabIndex = 51;
      this.checkBoxArea.Text = "Area Conversion";
      this.checkBoxArea.UseVisualStyleBackColor = true;
      this.checkBoxArea.CheckedChanged += new System.EventHandler(this.checkBoxArea_CheckedChanged);
      // 
      // checkBoxAutoConv
      // 
      this.checkBoxAutoConv.AutoSize = true;
      this.checkBoxAutoConv.Checked = true;
      this.checkBoxAutoConv.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxAutoConv.Location = new System.Drawing.Point(130, 22);
      this.checkBoxAutoConv.Name = "checkBoxAutoConv";
      this.checkBoxAutoConv.Size = new System.Drawing.Size(80, 17);
      this.checkBoxAutoConv.TabIndex = 52;
      this.checkBoxAutoConv.Text = "Auto Conv";
      this.checkBoxAutoConv.UseVisualStyleBackColor = true;
      this.checkBoxAutoConv.Click += new System.EventHandler(this.checkBoxAutoConv_Click);
      // 
      // checkBoxUndo
      // 
      this.checkBoxUndo.AutoSize = true;
      this.checkBoxUndo.Checked = true;
      this.checkBoxUndo.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxUndo.Location = new System.Drawing.Point(230, 22);
      this.checkBoxUndo.Name = "checkBoxUndo";
      this.checkBoxUndo.Size = new System.Drawing.Size(60, 17);
      this.checkBoxUndo.TabIndex = 53;
      this.checkBoxUndo.Text = "Undo";
      this.checkBoxUndo.UseVisualStyleBackColor = true;
      this.checkBoxUndo.Click += new System.EventHandler(this.checkBoxUndo_Click);
      // 
      // buttonArea
      // 
      this.buttonArea.Location = new System.Drawing.Point(8, 48);
      this.buttonArea.Name = "buttonArea";
      this.buttonArea.Size = new System.Drawing.Size(60, 23);
      this.buttonArea.TabIndex = 54;
      this.buttonArea.Text = "Area";
      this.buttonArea.UseVisualStyleBackColor = true;
      this.buttonArea.Visible = false;
      this.buttonArea.Click += new System.EventHandler(this.buttonArea_Click);
      // 
      // buttonToggle
      // 
      this.buttonToggle.Location = new System.Drawing.Point(74, 48);
      this.buttonToggle.Name = "buttonToggle";
      this.buttonToggle.Size = new System.Drawing.Size(60, 23);
      this.buttonToggle.TabIndex = 55;
      this.buttonToggle.Text = "Frame";
      this.buttonToggle.UseVisualStyleBackColor = true;
      this.buttonToggle.Visible = false;
      this.buttonToggle.Click += new System.EventHandler(this.buttonToggle_Click);
      // 
      // labelArea
      // 
      this.labelArea.Location = new System.Drawing.Point(140, 53);
      this.labelArea.Name = "labelArea";
      this.labelArea.Size = new System.Drawing.Size(90, 16);
      this.labelArea.TabIndex = 56;
      this.labelArea.Text = "";
      // 
      // labelAreaPos
      // 
      this.labelAreaPos.Location = new System.Drawing.Point(236, 53);
      this.labelAreaPos.Name = "labelAreaPos";
      this.labelAreaPos.Size = new System.Drawing.Size(200, 16);
      this.labelAreaPos.TabIndex = 57;
      this.labelAreaPos.Text = "";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.buttonMeta);
      this.groupBox1.Controls.Add(this.buttonCM);
      this.groupBox1.Controls.Add(this.buttonCMApply);
      this.groupBox1.Controls.Add(this.buttonCMStrip);
      this.groupBox1.Controls.Add(this.buttonICCInfo);
      this.groupBox1.Location = new System.Drawing.Point(544, 460);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(444, 56);
      this.groupBox1.TabIndex = 58;
      this.groupBox1.Text = "Meta Data / Color Management";
      // 
      // buttonMeta
      // 
      this.buttonMeta.Location = new System.Drawing.Point(8, 20);
      this.buttonMeta.Name = "buttonMeta";
      this.buttonMeta.Size = new System.Drawing.Size(60, 23);
      this.buttonMeta.TabIndex = 59;
      this.buttonMeta.Text = "Meta";
      this.buttonMeta.UseVisualStyleBackColor = true;
      this.buttonMeta.Visible = false;
      this.buttonMeta.Click += new System.EventHandler(this.showEXIFIPTCToolStripMenuItem_Click);
      // 
      // buttonCM
      // 
      this.buttonCM.Enabled = false;
      this.buttonCM.Location = new System.Drawing.Point(74, 20);
      this.buttonCM.Name = "buttonCM";
      this.buttonCM.Size = new System.Drawing.Size(60, 23);
      this.buttonCM.TabIndex = 60;
      this.buttonCM.Text = "CM";
      this.buttonCM.UseVisualStyleBackColor = true;
      // 
      // buttonCMApply
      // 
      this.buttonCMApply.Enabled = false;
      this.buttonCMApply.Location = new System.Drawing.Point(140, 20);
      this.buttonCMApply.Name = "buttonCMApply";
      this.buttonCMApply.Size = new System.Drawing.Size(80, 23);
      this.buttonCMApply.TabIndex = 61;
      this.buttonCMApply.Text = "CM Apply";
      this.buttonCMApply.UseVisualStyleBackColor = true;
      this.buttonCMApply.Click += new System.EventHandler(this.stripMetaApplyColorSpaceToolStripMenuItem_Click);
      // 
      // buttonCMStrip
      // 
      this.buttonCMStrip.Enabled = false;
      this.buttonCMStrip.Location = new System.Drawing.Point(226, 20);
      this.buttonCMStrip.Name = "buttonCMStrip";
      this.buttonCMStrip.Size = new System.Drawing.Size(80, 23);
      this.buttonCMStrip.TabIndex = 62;
      this.buttonCMStrip.Text = "CM Strip";
      this.buttonCMStrip.UseVisualStyleBackColor = true;
      this.buttonCMStrip.Click += new System.EventHandler(this.stripColorSpaceInformationToolStripMenuItem_Click);
      // 
      // buttonICCInfo
      // 
      this.buttonICCInfo.Location = new System.Drawing.Point(312, 20);
      this.buttonICCInfo.Name = "buttonICCInfo";
      this.buttonICCInfo.Size = new System.Drawing.Size(70, 23);
      this.buttonICCInfo.TabIndex = 63;
      this.buttonICCInfo.Text = "ICC Info";
      this.buttonICCInfo.UseVisualStyleBackColor = true;
      this.buttonICCInfo.Visible = false;
      this.buttonICCInfo.Click += new System.EventHandler(this.colorSpaceInfoToolStripMenuItem_Click);
      // 
      // openFileLoad
      // 
      this.openFileLoad.FileName = "";
      // 
      // saveFileSave
      // 
      // 
      // folderBrowserDia
      // 
      // 
      // printDialogSetup
      // 
      // 
      // printDocumentFile
      // 
      // 
      // printPreviewDialogFile
      // 
      this.printPreviewDialogFile.ClientSize = new System.Drawing.Size(400, 300);
      this.printPreviewDialogFile.Enabled = true;
      this.printPreviewDialogFile.Name = "printPreviewDialogFile";
      this.printPreviewDialogFile.Visible = false;
      // 
      // Main
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1000, 662);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.groupBoxProcessing);
      this.Controls.Add(this.groupBoxViewDia);
      this.Controls.Add(this.groupBoxLoadSave);
      this.Controls.Add(this.buttonPayPal);
      this.Controls.Add(this.buttonUnReg);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.labelStatus);
      this.Controls.Add(this.buttonStatus);
      this.Controls.Add(this.LayerEdit);
      this.Controls.Add(this.LayerX);
      this.Controls.Add(this.Layer7);
      this.Controls.Add(this.Layer6);
      this.Controls.Add(this.Layer5);
      this.Controls.Add(this.Layer4);
      this.Controls.Add(this.Layer3);
      this.Controls.Add(this.Layer2);
      this.Controls.Add(this.Layer1);
      this.Controls.Add(this.Layer0);
      this.Controls.Add(this.labelBackFwd);
      this.Controls.Add(this.buttonFullForward);
      this.Controls.Add(this.buttonFullBackward);
      this.Controls.Add(this.buttonForward);
      this.Controls.Add(this.buttonBackward);
      this.Controls.Add(this.buttonView);
      this.Controls.Add(this.labelMetaData);
      this.Controls.Add(this.labelFileFlags);
      this.Controls.Add(this.labelFileFormat);
      this.Controls.Add(this.labelSubType);
      this.Controls.Add(this.labelFileInfo);
      this.Controls.Add(this.labelFileName);
      this.Controls.Add(this.pictureBoxPreview);
      this.Controls.Add(this.toolStripMain);
      this.Controls.Add(this.menuStripMain);
      this.KeyPreview = true;
      this.MainMenuStrip = this.menuStripMain;
      this.Name = "Main";
      this.Text = "SView5";
      this.Load += new System.EventHandler(this.Main_Load);
      this.menuStripMain.ResumeLayout(false);
      this.menuStripMain.PerformLayout();
      this.toolStripMain.ResumeLayout(false);
      this.toolStripMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericFixWidth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericFixHeight)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericDiaTimer)).EndInit();
      this.groupBoxLoadSave.ResumeLayout(false);
      this.groupBoxLoadSave.PerformLayout();
      this.groupBoxViewDia.ResumeLayout(false);
      this.groupBoxViewDia.PerformLayout();
      this.groupBoxProcessing.ResumeLayout(false);
      this.groupBoxProcessing.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

  } //end - class Main : Form
} //end - namespace SView5
