using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Printing;

namespace pelveRio
{
    partial class mainForm
    {
        private System.ComponentModel.IContainer components;
        private ToolStripButton hCenterToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton hLeftToolStripButton;
        private ToolStripButton hRightToolStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton boldToolStripButton;
        private ToolStripButton italicToolStripButton;
        private ToolStripButton ulineToolStripButton;
        internal ToolStripComboBox fontSizeToolStrip;
        private ToolStripComboBox fontFamilyToolStrip;
        private MenuStrip textMenuStrip;
        private oggColorToolStripDropDownButton backColorToolStripDropDownButton;
        private oggColorToolStripDropDownButton lineColorToolStripDropDownButton;
        private oggColorToolStripDropDownButton textColorToolStripDropDownButton;
        private ToolStripDropDownButton borderWidthToolStripDropDownButton;
        private ToolStripDropDownButton borderStyleToolStripDropDownButton;
        private ToolStripDropDownButton tailToolStripDropDownButton;
        private ToolStrip fileTabToolStrip;
        private oggFigurePanel figurePanel;
        private ToolStripLabel winToolStripLabel;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton closeToolStripButton;
        private oggListView figureListView;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem previewToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem allSelectToolStripMenuItem;
        internal ToolStripProgressBar mainProgressBar;
        internal ToolStripStatusLabel progressBarLabel;
        internal StatusStrip mainStatusStrip;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem fomatToolStripMenuItem;
        private ToolStripMenuItem orderToolStripMenuItem;
        private ToolStripMenuItem bringUpToFrontToolStripMenuItem;
        private ToolStripMenuItem bringToBackToolStripMenuItem;
        private ToolStripMenuItem bringForwardToolStripMenuItem;
        private ToolStripMenuItem sendBackwardToolStripMenuItem;
        internal ToolStripMenuItem undoToolStripMenuItem;
        internal ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripMenuItem fontToolStripMenuItem;
        private ToolStripMenuItem alignLeftToolStripMenuItem;
        private ToolStripMenuItem alignCenterToolStripMenuItem;
        private ToolStripMenuItem alignRightToolStripMenuItem;
        private ToolStripMenuItem lineWidthToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private oggLineWidthMenuItem pt1ToolStripMenuItem;
        private oggLineWidthMenuItem pt2ToolStripMenuItem;
        private oggLineWidthMenuItem pt3ToolStripMenuItem;
        private oggLineWidthMenuItem pt4ToolStripMenuItem;
        private oggLineWidthMenuItem pt5ToolStripMenuItem;
        private oggLineWidthMenuItem pt7ToolStripMenuItem4;
        private oggLineWidthMenuItem pt10ToolStripMenuItem;
        private oggLineWidthMenuItem pt15ToolStripMenuItem;
        private oggLineWidthMenuItem noLineToolStripMenuItem;
        private ToolStripMenuItem dashStyleToolStripMenuItem;
        private oggLineStyleMenuItem solidLineStyleMenuItem;
        private oggLineStyleMenuItem dashLineStyleMenuItem;
        private oggLineStyleMenuItem dotLineStyleMenuItem;
        private oggLineStyleMenuItem dashDotLineStyleMenuItem;
        private oggLineStyleMenuItem dashDotDotLineStyleMenuItem;
        private ToolStripMenuItem toolToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private PrintDocument printDocument;
        private ToolStripMenuItem printSettingsToolStripMenuItem;
        private PrintDialog printDialog;
        private oggPageSetupDialog pageSetupDialog = new oggPageSetupDialog();
        private ContextMenuStrip figureContextMenuStrip;
        private ToolStripMenuItem cutFigureMenuItem;
        private ToolStripMenuItem copyFigureMenuItem;
        private ToolStripMenuItem pasteFigureMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem bringToFrontFigureMenuItem;
        private ToolStripMenuItem sendToBackFigureMenuItem;
        private ToolStripMenuItem bringForwardFigureMenuItem;
        private ToolStripMenuItem sendBackwardFigureMenuItem;
        private ContextMenuStrip panelContextMenuStrip;
        private ToolStripMenuItem cutPanelMenuItem;
        private ToolStripMenuItem copyPanelMenuItem;
        private ToolStripMenuItem pastePanelMenuItem;
        private ToolStripButton shadowToolStripButton;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem shadowToolStripMenuItem;
        private Panel mainPanel;
        private ImageList figureImageList;
        private ToolStripDropDownButton endCapTypeToolStripDropDownButton;
        private ToolStripDropDownButton startCapTypeToolStripDropDownButton;
        private ToolStripMenuItem exportImageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton NewFileToolStripButton;
        public ToolStripButton SaveToolStripButton;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton PrintToolStripButton;
        private ToolStripButton previewToolStripButton;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton CutToolStripButton;
        private ToolStripButton CopyToolStripButton;
        private ToolStripButton PasteToolStripButton;
        private ToolStripSeparator toolStripSeparator4;
        internal ToolStripButton undoToolStripButton;
        internal ToolStripButton redoToolStripButton;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton snapShotToolStripButton;
        private ToolStripButton ctrlCaptureStripButton;
        private ToolStripButton regionCaptureToolStripButton;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem captureWindowToolStripMenuItem;
        private ToolStripMenuItem captureRegionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem japaneseToolStripMenuItem;
        private ToolStripDropDownButton opacityToolStripDropDownButton;
        private ToolStripMenuItem opacityToolStripMenuItem;
        private ToolStripMenuItem a100ToolStripMenuItem;
        private ToolStripMenuItem a80ToolStripMenuItem;
        private ToolStripMenuItem a60ToolStripMenuItem;
        private ToolStripMenuItem a40ToolStripMenuItem;
        private ToolStripMenuItem a20ToolStripMenuItem;
        private ToolStripMenuItem speechEggHelpToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem snapShotToolStripMenuItem;
        private ToolStripMenuItem importImageToolStripMenuItem;
        private ToolStripMenuItem fixToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem fixFigureToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem registToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private Panel rightPanel;
        private ToolStripMenuItem homePageToolStripMenuItem;
        internal SplitContainer mainSplitContainer;
        internal ToolStripContainer mainToolStripContainer;
        internal ToolStrip textToolStrip;
        internal ToolStrip figureToolStrip;
        internal ToolStrip commonToolStrip;
        private ToolStripDropDownButton outlineToolStripDropDownButton;
        private ToolStripSeparator toolStripSeparator22;
        internal ToolStripMenuItem editTextToolStripMenuItem;
        private ToolStripMenuItem undoRTToolStripMenuItem;
        internal ContextMenuStrip richTextContextMenuStrip;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem cutRTToolStripMenuItem;
        private ToolStripMenuItem pasteRTToolStripMenuItem;
        private ToolStripMenuItem copyRTToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripMenuItem selectRTSelectAllToolStripMenuItem;
        private ToolStripMenuItem deleteRTToolStripMenuItem;

        #region windowsフォームデザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.fileTabToolStrip = new System.Windows.Forms.ToolStrip();
            this.winToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.figureImageList = new System.Windows.Forms.ImageList(this.components);
            this.commonToolStrip = new System.Windows.Forms.ToolStrip();
            this.NewFileToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.PrintToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.previewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.CutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CopyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.PasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.snapShotToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.ctrlCaptureStripButton = new System.Windows.Forms.ToolStripButton();
            this.regionCaptureToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.textToolStrip = new System.Windows.Forms.ToolStrip();
            this.fontFamilyToolStrip = new System.Windows.Forms.ToolStripComboBox();
            this.fontSizeToolStrip = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.hLeftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.hCenterToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.hRightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.boldToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.italicToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ulineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.figureToolStrip = new System.Windows.Forms.ToolStrip();
            this.tailToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.outlineToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.borderWidthToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.borderStyleToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.startCapTypeToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.endCapTypeToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.opacityToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.shadowToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.importImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.printSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mainProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.progressBarLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.textMenuStrip = new System.Windows.Forms.MenuStrip();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.fixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringUpToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendBackwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.allSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fomatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.lineWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dashStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.opacityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a100ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a80ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a60ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a40ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a20ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.captureWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.captureRegionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.snapShotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speechEggHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.japaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.registToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.figureContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fixFigureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.cutFigureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyFigureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteFigureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.editTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.bringToFrontFigureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBackFigureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringForwardFigureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendBackwardFigureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.panelContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutPanelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyPanelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pastePanelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richTextContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.undoRTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.cutRTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyRTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteRTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.selectRTSelectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.figurePanel = new oggFigurePanel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.figureListView = new oggListView();
            this.backColorToolStripDropDownButton = new oggColorToolStripDropDownButton();
            this.lineColorToolStripDropDownButton = new oggColorToolStripDropDownButton();
            this.textColorToolStripDropDownButton = new oggColorToolStripDropDownButton();
            this.noLineToolStripMenuItem = new oggLineWidthMenuItem();
            this.pt1ToolStripMenuItem = new oggLineWidthMenuItem();
            this.pt2ToolStripMenuItem = new oggLineWidthMenuItem();
            this.pt3ToolStripMenuItem = new oggLineWidthMenuItem();
            this.pt4ToolStripMenuItem = new oggLineWidthMenuItem();
            this.pt5ToolStripMenuItem = new oggLineWidthMenuItem();
            this.pt7ToolStripMenuItem4 = new oggLineWidthMenuItem();
            this.pt10ToolStripMenuItem = new oggLineWidthMenuItem();
            this.pt15ToolStripMenuItem = new oggLineWidthMenuItem();
            this.solidLineStyleMenuItem = new oggLineStyleMenuItem();
            this.dashLineStyleMenuItem = new oggLineStyleMenuItem();
            this.dotLineStyleMenuItem = new oggLineStyleMenuItem();
            this.dashDotLineStyleMenuItem = new oggLineStyleMenuItem();
            this.dashDotDotLineStyleMenuItem = new oggLineStyleMenuItem();
            ToolStripMenuItem fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripButton OpenFileToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mainToolStripContainer.ContentPanel.SuspendLayout();
            this.mainToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.mainToolStripContainer.SuspendLayout();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.fileTabToolStrip.SuspendLayout();
            this.commonToolStrip.SuspendLayout();
            this.textToolStrip.SuspendLayout();
            this.figureToolStrip.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.textMenuStrip.SuspendLayout();
            this.figureContextMenuStrip.SuspendLayout();
            this.panelContextMenuStrip.SuspendLayout();
            this.richTextContextMenuStrip.SuspendLayout();
            this.figurePanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.SuspendLayout();


            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator5,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator6,
            this.importImageToolStripMenuItem,
            this.exportImageToolStripMenuItem,
            this.toolStripSeparator16,
            this.printSettingsToolStripMenuItem,
            this.previewToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripSeparator7,
            this.exitToolStripMenuItem});
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = global::pelveRio.Properties.Resources.NewFile;
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // mainToolStripContainer.ContentPanel
            // 
            this.mainToolStripContainer.ContentPanel.Controls.Add(this.mainSplitContainer);
            resources.ApplyResources(this.mainToolStripContainer.ContentPanel, "mainToolStripContainer.ContentPanel");
            resources.ApplyResources(this.mainToolStripContainer, "mainToolStripContainer");
            this.mainToolStripContainer.Name = "mainToolStripContainer";
            this.mainToolStripContainer.TopToolStripPanel.Controls.Add(this.figureToolStrip);
            this.mainToolStripContainer.TopToolStripPanel.Controls.Add(this.textToolStrip);
            this.mainToolStripContainer.TopToolStripPanel.Controls.Add(this.commonToolStrip);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.mainSplitContainer, "mainSplitContainer");
            this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mainSplitContainer.Name = "mainSplitContainer";
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mainSplitContainer.Panel1.Controls.Add(this.mainPanel);
            this.mainSplitContainer.Panel1.Controls.Add(this.fileTabToolStrip);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.figurePanel);
            this.mainSplitContainer.TabStop = false;
            this.mainSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.mainSplitContainer_SplitterMoved);
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Name = "mainPanel";
            // 
            // fileTabToolStrip
            // 
            this.fileTabToolStrip.AllowMerge = false;
            this.fileTabToolStrip.BackgroundImage = global::pelveRio.Properties.Resources.Gray;
            this.fileTabToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.fileTabToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.winToolStripLabel,
            this.toolStripSeparator3,
            this.closeToolStripButton});
            resources.ApplyResources(this.fileTabToolStrip, "fileTabToolStrip");
            this.fileTabToolStrip.Name = "fileTabToolStrip";
            this.fileTabToolStrip.Stretch = true;
            // 
            // winToolStripLabel
            // 
            this.winToolStripLabel.Name = "winToolStripLabel";
            this.winToolStripLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            resources.ApplyResources(this.winToolStripLabel, "winToolStripLabel");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // closeToolStripButton
            // 
            this.closeToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.closeToolStripButton, "closeToolStripButton");
            this.closeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.closeToolStripButton.Image = global::pelveRio.Properties.Resources.CloseFileTab;
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // figureImageList
            // 
            this.figureImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("figureImageList.ImageStream")));
            this.figureImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.figureImageList.Images.SetKeyName(0, "RoundBoxBalloon.ico");
            this.figureImageList.Images.SetKeyName(1, "EllipseBalloon.ico");
            this.figureImageList.Images.SetKeyName(2, "ShoutA.ico");
            this.figureImageList.Images.SetKeyName(3, "ThinkBalloon.ico");
            this.figureImageList.Images.SetKeyName(4, "RoundBox.ico");
            this.figureImageList.Images.SetKeyName(5, "Box.ico");
            this.figureImageList.Images.SetKeyName(6, "Ellipse.ico");
            this.figureImageList.Images.SetKeyName(7, "Text.ico");
            this.figureImageList.Images.SetKeyName(8, "Line.ico");
            this.figureImageList.Images.SetKeyName(9, "ShoutB.ico");
            this.figureImageList.Images.SetKeyName(10, "HandWriting.ico");
            this.figureImageList.Images.SetKeyName(11, "ThinkShout.ico");
            // 
            // commonToolStrip
            // 
            resources.ApplyResources(this.commonToolStrip, "commonToolStrip");
            this.commonToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewFileToolStripButton,
            OpenFileToolStripButton,
            this.SaveToolStripButton,
            this.toolStripSeparator14,
            this.PrintToolStripButton,
            this.previewToolStripButton,
            this.toolStripSeparator,
            this.CutToolStripButton,
            this.CopyToolStripButton,
            this.PasteToolStripButton,
            this.toolStripSeparator4,
            this.undoToolStripButton,
            this.redoToolStripButton,
            this.toolStripSeparator11,
            this.snapShotToolStripButton,
            this.toolStripSeparator17,
            this.ctrlCaptureStripButton,
            this.regionCaptureToolStripButton});
            this.commonToolStrip.Name = "commonToolStrip";
            // 
            // NewFileToolStripButton
            // 
            this.NewFileToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewFileToolStripButton.Image = global::pelveRio.Properties.Resources.NewFile;
            resources.ApplyResources(this.NewFileToolStripButton, "NewFileToolStripButton");
            this.NewFileToolStripButton.Name = "NewFileToolStripButton";
            this.NewFileToolStripButton.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // OpenFileToolStripButton
            // 
            OpenFileToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            OpenFileToolStripButton.Image = global::pelveRio.Properties.Resources.OpenFile;
            resources.ApplyResources(OpenFileToolStripButton, "OpenFileToolStripButton");
            OpenFileToolStripButton.Name = "OpenFileToolStripButton";
            OpenFileToolStripButton.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveToolStripButton.Image = global::pelveRio.Properties.Resources.SaveFile;
            resources.ApplyResources(this.SaveToolStripButton, "SaveToolStripButton");
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // PrintToolStripButton
            // 
            this.PrintToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PrintToolStripButton.Image = global::pelveRio.Properties.Resources.Print;
            resources.ApplyResources(this.PrintToolStripButton, "PrintToolStripButton");
            this.PrintToolStripButton.Name = "PrintToolStripButton";
            this.PrintToolStripButton.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // previewToolStripButton
            // 
            this.previewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.previewToolStripButton.Image = global::pelveRio.Properties.Resources.PrintPreview;
            resources.ApplyResources(this.previewToolStripButton, "previewToolStripButton");
            this.previewToolStripButton.Name = "previewToolStripButton";
            this.previewToolStripButton.Click += new System.EventHandler(this.previewToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // CutToolStripButton
            // 
            this.CutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CutToolStripButton.Image = global::pelveRio.Properties.Resources.Cut;
            resources.ApplyResources(this.CutToolStripButton, "CutToolStripButton");
            this.CutToolStripButton.Name = "CutToolStripButton";
            this.CutToolStripButton.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // CopyToolStripButton
            // 
            this.CopyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CopyToolStripButton.Image = global::pelveRio.Properties.Resources.Copy;
            resources.ApplyResources(this.CopyToolStripButton, "CopyToolStripButton");
            this.CopyToolStripButton.Name = "CopyToolStripButton";
            this.CopyToolStripButton.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // PasteToolStripButton
            // 
            this.PasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PasteToolStripButton.Image = global::pelveRio.Properties.Resources.Paste;
            resources.ApplyResources(this.PasteToolStripButton, "PasteToolStripButton");
            this.PasteToolStripButton.Name = "PasteToolStripButton";
            this.PasteToolStripButton.Click += new System.EventHandler(this.PasteToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoToolStripButton.Image = global::pelveRio.Properties.Resources.Undo;
            resources.ApplyResources(this.undoToolStripButton, "undoToolStripButton");
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolStripButton.Image = global::pelveRio.Properties.Resources.Redo;
            resources.ApplyResources(this.redoToolStripButton, "redoToolStripButton");
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // snapShotToolStripButton
            // 
            this.snapShotToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.snapShotToolStripButton.Image = global::pelveRio.Properties.Resources.captureOwnScreen;
            resources.ApplyResources(this.snapShotToolStripButton, "snapShotToolStripButton");
            this.snapShotToolStripButton.Name = "snapShotToolStripButton";
            this.snapShotToolStripButton.Click += new System.EventHandler(this.snapShotToolStripButton_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // ctrlCaptureStripButton
            // 
            this.ctrlCaptureStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ctrlCaptureStripButton.Image = global::pelveRio.Properties.Resources.ctrlCapture;
            resources.ApplyResources(this.ctrlCaptureStripButton, "ctrlCaptureStripButton");
            this.ctrlCaptureStripButton.Name = "ctrlCaptureStripButton";
            this.ctrlCaptureStripButton.Click += new System.EventHandler(this.windowCaptureToolStripButton_Click);
            // 
            // regionCaptureToolStripButton
            // 
            this.regionCaptureToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.regionCaptureToolStripButton.Image = global::pelveRio.Properties.Resources.regionCapture;
            resources.ApplyResources(this.regionCaptureToolStripButton, "regionCaptureToolStripButton");
            this.regionCaptureToolStripButton.Name = "regionCaptureToolStripButton";
            this.regionCaptureToolStripButton.Click += new System.EventHandler(this.regionCaptureStripButton_Click);
            // 
            // textToolStrip
            // 
            resources.ApplyResources(this.textToolStrip, "textToolStrip");
            this.textToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontFamilyToolStrip,
            this.fontSizeToolStrip,
            this.toolStripSeparator1,
            this.hLeftToolStripButton,
            this.hCenterToolStripButton,
            this.hRightToolStripButton,
            this.toolStripSeparator2,
            this.boldToolStripButton,
            this.italicToolStripButton,
            this.ulineToolStripButton});
            this.textToolStrip.Name = "textToolStrip";
            // 
            // fontFamilyToolStrip
            // 
            this.fontFamilyToolStrip.DropDownHeight = 300;
            this.fontFamilyToolStrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.fontFamilyToolStrip, "fontFamilyToolStrip");
            this.fontFamilyToolStrip.Name = "fontFamilyToolStrip";
            this.fontFamilyToolStrip.SelectedIndexChanged += new System.EventHandler(this.fontFamilyToolStrip_SelectedIndexChanged);
            // 
            // fontSizeToolStrip
            // 
            resources.ApplyResources(this.fontSizeToolStrip, "fontSizeToolStrip");
            this.fontSizeToolStrip.DropDownWidth = 100;
            this.fontSizeToolStrip.Items.AddRange(new object[] {
            resources.GetString("fontSizeToolStrip.Items"),
            resources.GetString("fontSizeToolStrip.Items1"),
            resources.GetString("fontSizeToolStrip.Items2"),
            resources.GetString("fontSizeToolStrip.Items3"),
            resources.GetString("fontSizeToolStrip.Items4"),
            resources.GetString("fontSizeToolStrip.Items5"),
            resources.GetString("fontSizeToolStrip.Items6"),
            resources.GetString("fontSizeToolStrip.Items7"),
            resources.GetString("fontSizeToolStrip.Items8"),
            resources.GetString("fontSizeToolStrip.Items9"),
            resources.GetString("fontSizeToolStrip.Items10"),
            resources.GetString("fontSizeToolStrip.Items11"),
            resources.GetString("fontSizeToolStrip.Items12"),
            resources.GetString("fontSizeToolStrip.Items13"),
            resources.GetString("fontSizeToolStrip.Items14"),
            resources.GetString("fontSizeToolStrip.Items15"),
            resources.GetString("fontSizeToolStrip.Items16"),
            resources.GetString("fontSizeToolStrip.Items17"),
            resources.GetString("fontSizeToolStrip.Items18"),
            resources.GetString("fontSizeToolStrip.Items19"),
            resources.GetString("fontSizeToolStrip.Items20"),
            resources.GetString("fontSizeToolStrip.Items21")});
            this.fontSizeToolStrip.Name = "fontSizeToolStrip";
            this.fontSizeToolStrip.SelectedIndexChanged += new System.EventHandler(this.fontSizeToolStrip_SelectedIndexChanged);
            this.fontSizeToolStrip.Leave += new System.EventHandler(this.fontSizeToolStrip_Leave);
            this.fontSizeToolStrip.Enter += new System.EventHandler(this.fontSizeToolStrip_Enter);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // hLeftToolStripButton
            // 
            this.hLeftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hLeftToolStripButton.Image = global::pelveRio.Properties.Resources.HLeft;
            resources.ApplyResources(this.hLeftToolStripButton, "hLeftToolStripButton");
            this.hLeftToolStripButton.Name = "hLeftToolStripButton";
            this.hLeftToolStripButton.Click += new System.EventHandler(this.hLeftToolStripButton_Click);
            // 
            // hCenterToolStripButton
            // 
            this.hCenterToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hCenterToolStripButton.Image = global::pelveRio.Properties.Resources.HCenter;
            resources.ApplyResources(this.hCenterToolStripButton, "hCenterToolStripButton");
            this.hCenterToolStripButton.Name = "hCenterToolStripButton";
            this.hCenterToolStripButton.Click += new System.EventHandler(this.hCenterToolStripButton_Click);
            // 
            // hRightToolStripButton
            // 
            this.hRightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hRightToolStripButton.Image = global::pelveRio.Properties.Resources.HRight;
            resources.ApplyResources(this.hRightToolStripButton, "hRightToolStripButton");
            this.hRightToolStripButton.Name = "hRightToolStripButton";
            this.hRightToolStripButton.Click += new System.EventHandler(this.hRightToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // boldToolStripButton
            // 
            this.boldToolStripButton.CheckOnClick = true;
            this.boldToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.boldToolStripButton.Image = global::pelveRio.Properties.Resources.Bold;
            resources.ApplyResources(this.boldToolStripButton, "boldToolStripButton");
            this.boldToolStripButton.Name = "boldToolStripButton";
            this.boldToolStripButton.Click += new System.EventHandler(this.boldToolStripButton_Click);
            // 
            // italicToolStripButton
            // 
            this.italicToolStripButton.CheckOnClick = true;
            this.italicToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.italicToolStripButton.Image = global::pelveRio.Properties.Resources.Italic;
            resources.ApplyResources(this.italicToolStripButton, "italicToolStripButton");
            this.italicToolStripButton.Name = "italicToolStripButton";
            this.italicToolStripButton.Click += new System.EventHandler(this.italicToolStripButton_Click);
            // 
            // ulineToolStripButton
            // 
            this.ulineToolStripButton.CheckOnClick = true;
            this.ulineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ulineToolStripButton.Image = global::pelveRio.Properties.Resources.Underline;
            resources.ApplyResources(this.ulineToolStripButton, "ulineToolStripButton");
            this.ulineToolStripButton.Name = "ulineToolStripButton";
            this.ulineToolStripButton.Click += new System.EventHandler(this.ulineToolStripButton_Click);
            // 
            // figureToolStrip
            // 
            resources.ApplyResources(this.figureToolStrip, "figureToolStrip");
            this.figureToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backColorToolStripDropDownButton,
            this.lineColorToolStripDropDownButton,
            this.textColorToolStripDropDownButton,
            this.tailToolStripDropDownButton,
            this.outlineToolStripDropDownButton,
            this.borderWidthToolStripDropDownButton,
            this.borderStyleToolStripDropDownButton,
            this.startCapTypeToolStripDropDownButton,
            this.endCapTypeToolStripDropDownButton,
            this.opacityToolStripDropDownButton,
            this.shadowToolStripButton});
            this.figureToolStrip.Name = "figureToolStrip";
            // 
            // tailToolStripDropDownButton
            // 
            this.tailToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tailToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.Tail;
            resources.ApplyResources(this.tailToolStripDropDownButton, "tailToolStripDropDownButton");
            this.tailToolStripDropDownButton.Name = "tailToolStripDropDownButton";
            // 
            // outlineToolStripDropDownButton
            // 
            this.outlineToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.outlineToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.Outline;
            resources.ApplyResources(this.outlineToolStripDropDownButton, "outlineToolStripDropDownButton");
            this.outlineToolStripDropDownButton.Name = "outlineToolStripDropDownButton";
            // 
            // borderWidthToolStripDropDownButton
            // 
            this.borderWidthToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.borderWidthToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.borderWidth;
            resources.ApplyResources(this.borderWidthToolStripDropDownButton, "borderWidthToolStripDropDownButton");
            this.borderWidthToolStripDropDownButton.Name = "borderWidthToolStripDropDownButton";
            // 
            // borderStyleToolStripDropDownButton
            // 
            this.borderStyleToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.borderStyleToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.borderStyle;
            resources.ApplyResources(this.borderStyleToolStripDropDownButton, "borderStyleToolStripDropDownButton");
            this.borderStyleToolStripDropDownButton.Name = "borderStyleToolStripDropDownButton";
            // 
            // startCapTypeToolStripDropDownButton
            // 
            this.startCapTypeToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.startCapTypeToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.startCapType;
            resources.ApplyResources(this.startCapTypeToolStripDropDownButton, "startCapTypeToolStripDropDownButton");
            this.startCapTypeToolStripDropDownButton.Name = "startCapTypeToolStripDropDownButton";
            // 
            // endCapTypeToolStripDropDownButton
            // 
            this.endCapTypeToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.endCapTypeToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.endCapType;
            resources.ApplyResources(this.endCapTypeToolStripDropDownButton, "endCapTypeToolStripDropDownButton");
            this.endCapTypeToolStripDropDownButton.Name = "endCapTypeToolStripDropDownButton";
            // 
            // opacityToolStripDropDownButton
            // 
            this.opacityToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.opacityToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.Opacity;
            resources.ApplyResources(this.opacityToolStripDropDownButton, "opacityToolStripDropDownButton");
            this.opacityToolStripDropDownButton.Name = "opacityToolStripDropDownButton";
            // 
            // shadowToolStripButton
            // 
            this.shadowToolStripButton.CheckOnClick = true;
            this.shadowToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.shadowToolStripButton.Image = global::pelveRio.Properties.Resources.Shadow;
            resources.ApplyResources(this.shadowToolStripButton, "shadowToolStripButton");
            this.shadowToolStripButton.Name = "shadowToolStripButton";
            this.shadowToolStripButton.Click += new System.EventHandler(this.shadowToolStripButton_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::pelveRio.Properties.Resources.OpenFile;
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::pelveRio.Properties.Resources.SaveFile;
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // importImageToolStripMenuItem
            // 
            this.importImageToolStripMenuItem.Image = global::pelveRio.Properties.Resources.ImportImage;
            this.importImageToolStripMenuItem.Name = "importImageToolStripMenuItem";
            resources.ApplyResources(this.importImageToolStripMenuItem, "importImageToolStripMenuItem");
            this.importImageToolStripMenuItem.Click += new System.EventHandler(this.importImageToolStripMenuItem_Click);
            // 
            // exportImageToolStripMenuItem
            // 
            this.exportImageToolStripMenuItem.Image = global::pelveRio.Properties.Resources.ExportImage;
            this.exportImageToolStripMenuItem.Name = "exportImageToolStripMenuItem";
            resources.ApplyResources(this.exportImageToolStripMenuItem, "exportImageToolStripMenuItem");
            this.exportImageToolStripMenuItem.Click += new System.EventHandler(this.exportImageToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // printSettingsToolStripMenuItem
            // 
            this.printSettingsToolStripMenuItem.Image = global::pelveRio.Properties.Resources.PrintSettings;
            this.printSettingsToolStripMenuItem.Name = "printSettingsToolStripMenuItem";
            resources.ApplyResources(this.printSettingsToolStripMenuItem, "printSettingsToolStripMenuItem");
            this.printSettingsToolStripMenuItem.Click += new System.EventHandler(this.printSettingsToolStripMenuItem_Click);
            // 
            // previewToolStripMenuItem
            // 
            this.previewToolStripMenuItem.Image = global::pelveRio.Properties.Resources.PrintPreview;
            resources.ApplyResources(this.previewToolStripMenuItem, "previewToolStripMenuItem");
            this.previewToolStripMenuItem.Name = "previewToolStripMenuItem";
            this.previewToolStripMenuItem.Click += new System.EventHandler(this.previewToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Print;
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainProgressBar,
            this.progressBarLabel});
            resources.ApplyResources(this.mainStatusStrip, "mainStatusStrip");
            this.mainStatusStrip.Name = "mainStatusStrip";
            // 
            // mainProgressBar
            // 
            this.mainProgressBar.Name = "mainProgressBar";
            resources.ApplyResources(this.mainProgressBar, "mainProgressBar");
            // 
            // progressBarLabel
            // 
            this.progressBarLabel.Name = "progressBarLabel";
            resources.ApplyResources(this.progressBarLabel, "progressBarLabel");
            // 
            // textMenuStrip
            // 
            this.textMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.fomatToolStripMenuItem,
            this.toolToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.textMenuStrip, "textMenuStrip");
            this.textMenuStrip.Name = "textMenuStrip";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator8,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator9,
            this.fixToolStripMenuItem,
            this.orderToolStripMenuItem,
            this.toolStripSeparator21,
            this.allSelectToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Undo;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            resources.ApplyResources(this.undoToolStripMenuItem, "undoToolStripMenuItem");
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Redo;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            resources.ApplyResources(this.redoToolStripMenuItem, "redoToolStripMenuItem");
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Cut;
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Copy;
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Paste;
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripButton_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // fixToolStripMenuItem
            // 
            this.fixToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Fix;
            this.fixToolStripMenuItem.Name = "fixToolStripMenuItem";
            resources.ApplyResources(this.fixToolStripMenuItem, "fixToolStripMenuItem");
            this.fixToolStripMenuItem.Click += new System.EventHandler(this.fixToolStripMenuItem_Click);
            // 
            // orderToolStripMenuItem
            // 
            this.orderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bringUpToFrontToolStripMenuItem,
            this.bringToBackToolStripMenuItem,
            this.bringForwardToolStripMenuItem,
            this.sendBackwardToolStripMenuItem});
            this.orderToolStripMenuItem.Name = "orderToolStripMenuItem";
            resources.ApplyResources(this.orderToolStripMenuItem, "orderToolStripMenuItem");
            // 
            // bringUpToFrontToolStripMenuItem
            // 
            this.bringUpToFrontToolStripMenuItem.Image = global::pelveRio.Properties.Resources.BringToFront;
            this.bringUpToFrontToolStripMenuItem.Name = "bringUpToFrontToolStripMenuItem";
            resources.ApplyResources(this.bringUpToFrontToolStripMenuItem, "bringUpToFrontToolStripMenuItem");
            this.bringUpToFrontToolStripMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
            // 
            // bringToBackToolStripMenuItem
            // 
            this.bringToBackToolStripMenuItem.Image = global::pelveRio.Properties.Resources.SendToBack;
            this.bringToBackToolStripMenuItem.Name = "bringToBackToolStripMenuItem";
            resources.ApplyResources(this.bringToBackToolStripMenuItem, "bringToBackToolStripMenuItem");
            this.bringToBackToolStripMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
            // 
            // bringForwardToolStripMenuItem
            // 
            this.bringForwardToolStripMenuItem.Image = global::pelveRio.Properties.Resources.BringForward;
            this.bringForwardToolStripMenuItem.Name = "bringForwardToolStripMenuItem";
            resources.ApplyResources(this.bringForwardToolStripMenuItem, "bringForwardToolStripMenuItem");
            this.bringForwardToolStripMenuItem.Click += new System.EventHandler(this.bringForwardToolStripMenuItem_Click);
            // 
            // sendBackwardToolStripMenuItem
            // 
            this.sendBackwardToolStripMenuItem.Image = global::pelveRio.Properties.Resources.SendBackward;
            this.sendBackwardToolStripMenuItem.Name = "sendBackwardToolStripMenuItem";
            resources.ApplyResources(this.sendBackwardToolStripMenuItem, "sendBackwardToolStripMenuItem");
            this.sendBackwardToolStripMenuItem.Click += new System.EventHandler(this.sendBackwardToolStripMenuItem_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // allSelectToolStripMenuItem
            // 
            this.allSelectToolStripMenuItem.Name = "allSelectToolStripMenuItem";
            resources.ApplyResources(this.allSelectToolStripMenuItem, "allSelectToolStripMenuItem");
            this.allSelectToolStripMenuItem.Click += new System.EventHandler(this.allSelectToolStripMenuItem_Click);
            // 
            // fomatToolStripMenuItem
            // 
            this.fomatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontToolStripMenuItem,
            this.alignLeftToolStripMenuItem,
            this.alignCenterToolStripMenuItem,
            this.alignRightToolStripMenuItem,
            this.toolStripSeparator12,
            this.lineWidthToolStripMenuItem,
            this.dashStyleToolStripMenuItem,
            this.toolStripSeparator13,
            this.opacityToolStripMenuItem,
            this.shadowToolStripMenuItem});
            this.fomatToolStripMenuItem.Name = "fomatToolStripMenuItem";
            resources.ApplyResources(this.fomatToolStripMenuItem, "fomatToolStripMenuItem");
            // 
            // fontToolStripMenuItem
            // 
            this.fontToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Font;
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            resources.ApplyResources(this.fontToolStripMenuItem, "fontToolStripMenuItem");
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
            // 
            // alignLeftToolStripMenuItem
            // 
            this.alignLeftToolStripMenuItem.Image = global::pelveRio.Properties.Resources.HLeft;
            this.alignLeftToolStripMenuItem.Name = "alignLeftToolStripMenuItem";
            resources.ApplyResources(this.alignLeftToolStripMenuItem, "alignLeftToolStripMenuItem");
            this.alignLeftToolStripMenuItem.Click += new System.EventHandler(this.hLeftToolStripButton_Click);
            // 
            // alignCenterToolStripMenuItem
            // 
            this.alignCenterToolStripMenuItem.Image = global::pelveRio.Properties.Resources.HCenter;
            this.alignCenterToolStripMenuItem.Name = "alignCenterToolStripMenuItem";
            resources.ApplyResources(this.alignCenterToolStripMenuItem, "alignCenterToolStripMenuItem");
            this.alignCenterToolStripMenuItem.Click += new System.EventHandler(this.hCenterToolStripButton_Click);
            // 
            // alignRightToolStripMenuItem
            // 
            this.alignRightToolStripMenuItem.Image = global::pelveRio.Properties.Resources.HRight;
            this.alignRightToolStripMenuItem.Name = "alignRightToolStripMenuItem";
            resources.ApplyResources(this.alignRightToolStripMenuItem, "alignRightToolStripMenuItem");
            this.alignRightToolStripMenuItem.Click += new System.EventHandler(this.hRightToolStripButton_Click);
            //
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            //
            // lineWidthToolStripMenuItem
            // 
            this.lineWidthToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noLineToolStripMenuItem,
            this.pt1ToolStripMenuItem,
            this.pt2ToolStripMenuItem,
            this.pt3ToolStripMenuItem,
            this.pt4ToolStripMenuItem,
            this.pt5ToolStripMenuItem,
            this.pt7ToolStripMenuItem4,
            this.pt10ToolStripMenuItem,
            this.pt15ToolStripMenuItem});
            this.lineWidthToolStripMenuItem.Image = global::pelveRio.Properties.Resources.borderWidth;
            this.lineWidthToolStripMenuItem.Name = "lineWidthToolStripMenuItem";
            resources.ApplyResources(this.lineWidthToolStripMenuItem, "lineWidthToolStripMenuItem");
            // 
            // dashStyleToolStripMenuItem
            // 
            this.dashStyleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.solidLineStyleMenuItem,
            this.dashLineStyleMenuItem,
            this.dotLineStyleMenuItem,
            this.dashDotLineStyleMenuItem,
            this.dashDotDotLineStyleMenuItem});
            this.dashStyleToolStripMenuItem.Image = global::pelveRio.Properties.Resources.borderStyle;
            this.dashStyleToolStripMenuItem.Name = "dashStyleToolStripMenuItem";
            resources.ApplyResources(this.dashStyleToolStripMenuItem, "dashStyleToolStripMenuItem");
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            //
            // opacityToolStripMenuItem
            // 
            this.opacityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.a100ToolStripMenuItem,
            this.a80ToolStripMenuItem,
            this.a60ToolStripMenuItem,
            this.a40ToolStripMenuItem,
            this.a20ToolStripMenuItem});
            this.opacityToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Opacity;
            this.opacityToolStripMenuItem.Name = "opacityToolStripMenuItem";
            resources.ApplyResources(this.opacityToolStripMenuItem, "opacityToolStripMenuItem");
            //
            // a100ToolStripMenuItem
            // 
            this.a100ToolStripMenuItem.Name = "a100ToolStripMenuItem";
            resources.ApplyResources(this.a100ToolStripMenuItem, "a100ToolStripMenuItem");
            this.a100ToolStripMenuItem.Click += new System.EventHandler(this.a100ToolStripMenuItem_Click);
            // 
            // a80ToolStripMenuItem
            // 
            this.a80ToolStripMenuItem.Name = "a80ToolStripMenuItem";
            resources.ApplyResources(this.a80ToolStripMenuItem, "a80ToolStripMenuItem");
            this.a80ToolStripMenuItem.Click += new System.EventHandler(this.a80ToolStripMenuItem_Click);
            // 
            // a60ToolStripMenuItem
            // 
            this.a60ToolStripMenuItem.Name = "a60ToolStripMenuItem";
            resources.ApplyResources(this.a60ToolStripMenuItem, "a60ToolStripMenuItem");
            this.a60ToolStripMenuItem.Click += new System.EventHandler(this.a60ToolStripMenuItem_Click);
            // 
            // a40ToolStripMenuItem
            // 
            this.a40ToolStripMenuItem.Name = "a40ToolStripMenuItem";
            resources.ApplyResources(this.a40ToolStripMenuItem, "a40ToolStripMenuItem");
            this.a40ToolStripMenuItem.Click += new System.EventHandler(this.a40ToolStripMenuItem_Click);
            // 
            // a20ToolStripMenuItem
            // 
            this.a20ToolStripMenuItem.Name = "a20ToolStripMenuItem";
            resources.ApplyResources(this.a20ToolStripMenuItem, "a20ToolStripMenuItem");
            this.a20ToolStripMenuItem.Click += new System.EventHandler(this.a20ToolStripMenuItem_Click);
            // 
            // shadowToolStripMenuItem
            // 
            this.shadowToolStripMenuItem.CheckOnClick = true;
            this.shadowToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Shadow;
            this.shadowToolStripMenuItem.Name = "shadowToolStripMenuItem";
            resources.ApplyResources(this.shadowToolStripMenuItem, "shadowToolStripMenuItem");
            this.shadowToolStripMenuItem.Click += new System.EventHandler(this.shadowToolStripButton_Click);
            // 
            // toolToolStripMenuItem
            // 
            this.toolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.captureWindowToolStripMenuItem,
            this.captureRegionToolStripMenuItem,
            this.toolStripSeparator18,
            this.snapShotToolStripMenuItem});
            this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
            resources.ApplyResources(this.toolToolStripMenuItem, "toolToolStripMenuItem");
            // 
            // captureWindowToolStripMenuItem
            // 
            this.captureWindowToolStripMenuItem.Image = global::pelveRio.Properties.Resources.ctrlCapture;
            this.captureWindowToolStripMenuItem.Name = "captureWindowToolStripMenuItem";
            resources.ApplyResources(this.captureWindowToolStripMenuItem, "captureWindowToolStripMenuItem");
            this.captureWindowToolStripMenuItem.Click += new System.EventHandler(this.windowCaptureToolStripButton_Click);
            // 
            // captureRegionToolStripMenuItem
            // 
            this.captureRegionToolStripMenuItem.Image = global::pelveRio.Properties.Resources.regionCapture;
            this.captureRegionToolStripMenuItem.Name = "captureRegionToolStripMenuItem";
            resources.ApplyResources(this.captureRegionToolStripMenuItem, "captureRegionToolStripMenuItem");
            this.captureRegionToolStripMenuItem.Click += new System.EventHandler(this.regionCaptureStripButton_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // snapShotToolStripMenuItem
            // 
            this.snapShotToolStripMenuItem.Image = global::pelveRio.Properties.Resources.captureOwnScreen;
            this.snapShotToolStripMenuItem.Name = "snapShotToolStripMenuItem";
            resources.ApplyResources(this.snapShotToolStripMenuItem, "snapShotToolStripMenuItem");
            this.snapShotToolStripMenuItem.Click += new System.EventHandler(this.snapShotToolStripButton_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.speechEggHelpToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.homePageToolStripMenuItem,
            this.toolStripSeparator10,
            this.registToolStripMenuItem,
            this.toolStripSeparator19,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // speechEggHelpToolStripMenuItem
            // 
            this.speechEggHelpToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Help;
            this.speechEggHelpToolStripMenuItem.Name = "speechEggHelpToolStripMenuItem";
            resources.ApplyResources(this.speechEggHelpToolStripMenuItem, "speechEggHelpToolStripMenuItem");
            this.speechEggHelpToolStripMenuItem.Click += new System.EventHandler(this.speechEggHelpToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.japaneseToolStripMenuItem});
            this.languageToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Language;
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // japaneseToolStripMenuItem
            // 
            this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
            resources.ApplyResources(this.japaneseToolStripMenuItem, "japaneseToolStripMenuItem");
            this.japaneseToolStripMenuItem.Click += new System.EventHandler(this.japaneseToolStripMenuItem_Click);
            // 
            // homePageToolStripMenuItem
            // 
            this.homePageToolStripMenuItem.Name = "homePageToolStripMenuItem";
            resources.ApplyResources(this.homePageToolStripMenuItem, "homePageToolStripMenuItem");
            this.homePageToolStripMenuItem.Click += new System.EventHandler(this.homePageToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // registToolStripMenuItem
            // 
            this.registToolStripMenuItem.Image = global::pelveRio.Properties.Resources.key;
            this.registToolStripMenuItem.Name = "registToolStripMenuItem";
            resources.ApplyResources(this.registToolStripMenuItem, "registToolStripMenuItem");
            this.registToolStripMenuItem.Click += new System.EventHandler(this.registToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::pelveRio.Properties.Resources.SpeechEgg_s;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // figureContextMenuStrip
            // 
            this.figureContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fixFigureToolStripMenuItem,
            this.toolStripSeparator20,
            this.cutFigureMenuItem,
            this.copyFigureMenuItem,
            this.pasteFigureMenuItem,
            this.toolStripSeparator22,
            this.editTextToolStripMenuItem,
            this.toolStripSeparator15,
            this.bringToFrontFigureMenuItem,
            this.sendToBackFigureMenuItem,
            this.bringForwardFigureMenuItem,
            this.sendBackwardFigureMenuItem});
            this.figureContextMenuStrip.Name = "figureContextMenuStrip";
            resources.ApplyResources(this.figureContextMenuStrip, "figureContextMenuStrip");
            // 
            // fixFigureToolStripMenuItem
            // 
            this.fixFigureToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Fix;
            this.fixFigureToolStripMenuItem.Name = "fixFigureToolStripMenuItem";
            resources.ApplyResources(this.fixFigureToolStripMenuItem, "fixFigureToolStripMenuItem");
            this.fixFigureToolStripMenuItem.Click += new System.EventHandler(this.fixToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // cutFigureMenuItem
            // 
            this.cutFigureMenuItem.Image = global::pelveRio.Properties.Resources.Cut;
            this.cutFigureMenuItem.Name = "cutFigureMenuItem";
            resources.ApplyResources(this.cutFigureMenuItem, "cutFigureMenuItem");
            this.cutFigureMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyFigureMenuItem
            // 
            this.copyFigureMenuItem.Image = global::pelveRio.Properties.Resources.Copy;
            this.copyFigureMenuItem.Name = "copyFigureMenuItem";
            resources.ApplyResources(this.copyFigureMenuItem, "copyFigureMenuItem");
            this.copyFigureMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteFigureMenuItem
            // 
            this.pasteFigureMenuItem.Image = global::pelveRio.Properties.Resources.Paste;
            this.pasteFigureMenuItem.Name = "pasteFigureMenuItem";
            resources.ApplyResources(this.pasteFigureMenuItem, "pasteFigureMenuItem");
            this.pasteFigureMenuItem.Click += new System.EventHandler(this.pasteFigureMenuItem_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // editTextToolStripMenuItem
            // 
            this.editTextToolStripMenuItem.Image = global::pelveRio.Properties.Resources.EditText;
            this.editTextToolStripMenuItem.Name = "editTextToolStripMenuItem";
            resources.ApplyResources(this.editTextToolStripMenuItem, "editTextToolStripMenuItem");
            this.editTextToolStripMenuItem.Click += new System.EventHandler(this.editTextToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // bringToFrontFigureMenuItem
            // 
            this.bringToFrontFigureMenuItem.Image = global::pelveRio.Properties.Resources.BringToFront;
            this.bringToFrontFigureMenuItem.Name = "bringToFrontFigureMenuItem";
            resources.ApplyResources(this.bringToFrontFigureMenuItem, "bringToFrontFigureMenuItem");
            this.bringToFrontFigureMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
            // 
            // sendToBackFigureMenuItem
            // 
            this.sendToBackFigureMenuItem.Image = global::pelveRio.Properties.Resources.SendToBack;
            this.sendToBackFigureMenuItem.Name = "sendToBackFigureMenuItem";
            resources.ApplyResources(this.sendToBackFigureMenuItem, "sendToBackFigureMenuItem");
            this.sendToBackFigureMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
            // 
            // bringForwardFigureMenuItem
            // 
            this.bringForwardFigureMenuItem.Image = global::pelveRio.Properties.Resources.BringForward;
            this.bringForwardFigureMenuItem.Name = "bringForwardFigureMenuItem";
            resources.ApplyResources(this.bringForwardFigureMenuItem, "bringForwardFigureMenuItem");
            this.bringForwardFigureMenuItem.Click += new System.EventHandler(this.bringForwardToolStripMenuItem_Click);
            // 
            // sendBackwardFigureMenuItem
            // 
            this.sendBackwardFigureMenuItem.Image = global::pelveRio.Properties.Resources.SendBackward;
            this.sendBackwardFigureMenuItem.Name = "sendBackwardFigureMenuItem";
            resources.ApplyResources(this.sendBackwardFigureMenuItem, "sendBackwardFigureMenuItem");
            this.sendBackwardFigureMenuItem.Click += new System.EventHandler(this.sendBackwardToolStripMenuItem_Click);
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            this.printDialog.UseEXDialog = true;
            // 
            // panelContextMenuStrip
            // 
            this.panelContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutPanelMenuItem,
            this.copyPanelMenuItem,
            this.pastePanelMenuItem});
            this.panelContextMenuStrip.Name = "panelContextMenuStrip";
            resources.ApplyResources(this.panelContextMenuStrip, "panelContextMenuStrip");
            // 
            // cutPanelMenuItem
            // 
            this.cutPanelMenuItem.Image = global::pelveRio.Properties.Resources.Cut;
            this.cutPanelMenuItem.Name = "cutPanelMenuItem";
            resources.ApplyResources(this.cutPanelMenuItem, "cutPanelMenuItem");
            this.cutPanelMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyPanelMenuItem
            // 
            this.copyPanelMenuItem.Image = global::pelveRio.Properties.Resources.Copy;
            this.copyPanelMenuItem.Name = "copyPanelMenuItem";
            resources.ApplyResources(this.copyPanelMenuItem, "copyPanelMenuItem");
            this.copyPanelMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pastePanelMenuItem
            // 
            this.pastePanelMenuItem.Image = global::pelveRio.Properties.Resources.Paste;
            this.pastePanelMenuItem.Name = "pastePanelMenuItem";
            resources.ApplyResources(this.pastePanelMenuItem, "pastePanelMenuItem");
            this.pastePanelMenuItem.Click += new System.EventHandler(this.pasteFigureMenuItem_Click);
            // 
            // richTextContextMenuStrip
            // 
            this.richTextContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoRTToolStripMenuItem,
            this.toolStripSeparator23,
            this.cutRTToolStripMenuItem,
            this.copyRTToolStripMenuItem,
            this.pasteRTToolStripMenuItem,
            this.deleteRTToolStripMenuItem,
            this.toolStripSeparator24,
            this.selectRTSelectAllToolStripMenuItem});
            this.richTextContextMenuStrip.Name = "richTextContextMenuStrip";
            this.richTextContextMenuStrip.ShowImageMargin = false;
            this.richTextContextMenuStrip.ShowItemToolTips = false;
            resources.ApplyResources(this.richTextContextMenuStrip, "richTextContextMenuStrip");
            this.richTextContextMenuStrip.Opened += new System.EventHandler(this.richTextContextMenuStrip_Opened);
            // 
            // undoRTToolStripMenuItem
            // 
            this.undoRTToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Undo;
            this.undoRTToolStripMenuItem.Name = "undoRTToolStripMenuItem";
            resources.ApplyResources(this.undoRTToolStripMenuItem, "undoRTToolStripMenuItem");
            this.undoRTToolStripMenuItem.Click += new System.EventHandler(this.undoRTToolStripMenuItem_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            //
            // cutRTToolStripMenuItem
            // 
            this.cutRTToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Cut;
            this.cutRTToolStripMenuItem.Name = "cutRTToolStripMenuItem";
            resources.ApplyResources(this.cutRTToolStripMenuItem, "cutRTToolStripMenuItem");
            this.cutRTToolStripMenuItem.Click += new System.EventHandler(this.cutRTToolStripMenuItem_Click);
            // 
            // copyRTToolStripMenuItem
            // 
            this.copyRTToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Copy;
            this.copyRTToolStripMenuItem.Name = "copyRTToolStripMenuItem";
            resources.ApplyResources(this.copyRTToolStripMenuItem, "copyRTToolStripMenuItem");
            this.copyRTToolStripMenuItem.Click += new System.EventHandler(this.copyRTToolStripMenuItem_Click);
            // 
            // pasteRTToolStripMenuItem
            // 
            this.pasteRTToolStripMenuItem.Image = global::pelveRio.Properties.Resources.Paste;
            this.pasteRTToolStripMenuItem.Name = "pasteRTToolStripMenuItem";
            resources.ApplyResources(this.pasteRTToolStripMenuItem, "pasteRTToolStripMenuItem");
            this.pasteRTToolStripMenuItem.Click += new System.EventHandler(this.pasteRTToolStripMenuItem_Click);
            // 
            // deleteRTToolStripMenuItem
            // 
            this.deleteRTToolStripMenuItem.Name = "deleteRTToolStripMenuItem";
            resources.ApplyResources(this.deleteRTToolStripMenuItem, "deleteRTToolStripMenuItem");
            this.deleteRTToolStripMenuItem.Click += new System.EventHandler(this.deleteRTToolStripMenuItem_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            // 
            // selectRTSelectAllToolStripMenuItem
            // 
            this.selectRTSelectAllToolStripMenuItem.Name = "selectRTSelectAllToolStripMenuItem";
            resources.ApplyResources(this.selectRTSelectAllToolStripMenuItem, "selectRTSelectAllToolStripMenuItem");
            this.selectRTSelectAllToolStripMenuItem.Click += new System.EventHandler(this.selectRTSelectAllToolStripMenuItem_Click);
            // 
            // figurePanel
            // 
            this.figurePanel.BackColor = System.Drawing.Color.White;
            this.figurePanel.Controls.Add(this.rightPanel);
            resources.ApplyResources(this.figurePanel, "figurePanel");
            this.figurePanel.Name = "figurePanel";
            // 
            // rightPanel
            // 
            resources.ApplyResources(this.rightPanel, "rightPanel");
            this.rightPanel.Controls.Add(this.figureListView);
            this.rightPanel.Name = "rightPanel";
            // 
            // figureListView
            // 
            this.figureListView.AllowDrop = true;
            this.figureListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.figureListView, "figureListView");
            this.figureListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("figureListView.Items11")))});
            this.figureListView.LargeImageList = this.figureImageList;
            this.figureListView.MultiSelect = false;
            this.figureListView.Name = "figureListView";
            this.figureListView.UseCompatibleStateImageBehavior = false;
            // 
            // backColorToolStripDropDownButton
            // 
            this.backColorToolStripDropDownButton.Color = System.Drawing.Color.Red;
            this.backColorToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backColorToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.backColor;
            resources.ApplyResources(this.backColorToolStripDropDownButton, "backColorToolStripDropDownButton");
            this.backColorToolStripDropDownButton.Name = "backColorToolStripDropDownButton";
            this.backColorToolStripDropDownButton.ButtonClick += new System.EventHandler(this.backColorControl_ChangeColor);
            // 
            // lineColorToolStripDropDownButton
            // 
            this.lineColorToolStripDropDownButton.Color = System.Drawing.Color.Red;
            this.lineColorToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lineColorToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.lineColor;
            resources.ApplyResources(this.lineColorToolStripDropDownButton, "lineColorToolStripDropDownButton");
            this.lineColorToolStripDropDownButton.Name = "lineColorToolStripDropDownButton";
            this.lineColorToolStripDropDownButton.ButtonClick += new System.EventHandler(this.lineColorControl_ChangeColor);
            // 
            // textColorToolStripDropDownButton
            // 
            this.textColorToolStripDropDownButton.Color = System.Drawing.Color.Red;
            this.textColorToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.textColorToolStripDropDownButton.Image = global::pelveRio.Properties.Resources.textColor;
            resources.ApplyResources(this.textColorToolStripDropDownButton, "textColorToolStripDropDownButton");
            this.textColorToolStripDropDownButton.Name = "textColorToolStripDropDownButton";
            this.textColorToolStripDropDownButton.ButtonClick += new System.EventHandler(this.textColorControl_ChangeColor);
            // 
            // noLineToolStripMenuItem
            // 
            this.noLineToolStripMenuItem.LineWidth = 0F;
            this.noLineToolStripMenuItem.Name = "noLineToolStripMenuItem";
            resources.ApplyResources(this.noLineToolStripMenuItem, "noLineToolStripMenuItem");
            this.noLineToolStripMenuItem.Click += new System.EventHandler(this.LineWidthToolStripMenuItem_Click);
            // 
            // pt1ToolStripMenuItem
            // 
            this.pt1ToolStripMenuItem.LineWidth = 1F;
            this.pt1ToolStripMenuItem.Name = "pt1ToolStripMenuItem";
            resources.ApplyResources(this.pt1ToolStripMenuItem, "pt1ToolStripMenuItem");
            this.pt1ToolStripMenuItem.Click += new System.EventHandler(this.LineWidthToolStripMenuItem_Click);
            // 
            // pt2ToolStripMenuItem
            // 
            this.pt2ToolStripMenuItem.LineWidth = 2F;
            this.pt2ToolStripMenuItem.Name = "pt2ToolStripMenuItem";
            resources.ApplyResources(this.pt2ToolStripMenuItem, "pt2ToolStripMenuItem");
            this.pt2ToolStripMenuItem.Click += new System.EventHandler(this.LineWidthToolStripMenuItem_Click);
            // 
            // pt3ToolStripMenuItem
            // 
            this.pt3ToolStripMenuItem.LineWidth = 3F;
            this.pt3ToolStripMenuItem.Name = "pt3ToolStripMenuItem";
            resources.ApplyResources(this.pt3ToolStripMenuItem, "pt3ToolStripMenuItem");
            this.pt3ToolStripMenuItem.Click += new System.EventHandler(this.LineWidthToolStripMenuItem_Click);
            // 
            // pt4ToolStripMenuItem
            // 
            this.pt4ToolStripMenuItem.LineWidth = 4F;
            this.pt4ToolStripMenuItem.Name = "pt4ToolStripMenuItem";
            resources.ApplyResources(this.pt4ToolStripMenuItem, "pt4ToolStripMenuItem");
            this.pt4ToolStripMenuItem.Click += new System.EventHandler(this.LineWidthToolStripMenuItem_Click);
            // 
            // pt5ToolStripMenuItem
            // 
            this.pt5ToolStripMenuItem.LineWidth = 5F;
            this.pt5ToolStripMenuItem.Name = "pt5ToolStripMenuItem";
            resources.ApplyResources(this.pt5ToolStripMenuItem, "pt5ToolStripMenuItem");
            this.pt5ToolStripMenuItem.Click += new System.EventHandler(this.LineWidthToolStripMenuItem_Click);
            // 
            // pt7ToolStripMenuItem4
            // 
            this.pt7ToolStripMenuItem4.LineWidth = 7F;
            this.pt7ToolStripMenuItem4.Name = "pt7ToolStripMenuItem4";
            resources.ApplyResources(this.pt7ToolStripMenuItem4, "pt7ToolStripMenuItem4");
            this.pt7ToolStripMenuItem4.Click += new System.EventHandler(this.LineWidthToolStripMenuItem_Click);
            // 
            // pt10ToolStripMenuItem
            // 
            this.pt10ToolStripMenuItem.LineWidth = 10F;
            this.pt10ToolStripMenuItem.Name = "pt10ToolStripMenuItem";
            resources.ApplyResources(this.pt10ToolStripMenuItem, "pt10ToolStripMenuItem");
            this.pt10ToolStripMenuItem.Click += new System.EventHandler(this.LineWidthToolStripMenuItem_Click);
            // 
            // pt15ToolStripMenuItem
            // 
            this.pt15ToolStripMenuItem.LineWidth = 15F;
            this.pt15ToolStripMenuItem.Name = "pt15ToolStripMenuItem";
            resources.ApplyResources(this.pt15ToolStripMenuItem, "pt15ToolStripMenuItem");
            this.pt15ToolStripMenuItem.Click += new System.EventHandler(this.LineWidthToolStripMenuItem_Click);
            // 
            // solidLineStyleMenuItem
            // 
            this.solidLineStyleMenuItem.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.solidLineStyleMenuItem.Name = "solidLineStyleMenuItem";
            resources.ApplyResources(this.solidLineStyleMenuItem, "solidLineStyleMenuItem");
            this.solidLineStyleMenuItem.Click += new System.EventHandler(this.LineStyleMenuItem_Click);
            // 
            // dashLineStyleMenuItem
            // 
            this.dashLineStyleMenuItem.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.dashLineStyleMenuItem.Name = "dashLineStyleMenuItem";
            resources.ApplyResources(this.dashLineStyleMenuItem, "dashLineStyleMenuItem");
            this.dashLineStyleMenuItem.Click += new System.EventHandler(this.LineStyleMenuItem_Click);
            // 
            // dotLineStyleMenuItem
            // 
            this.dotLineStyleMenuItem.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.dotLineStyleMenuItem.Name = "dotLineStyleMenuItem";
            resources.ApplyResources(this.dotLineStyleMenuItem, "dotLineStyleMenuItem");
            this.dotLineStyleMenuItem.Click += new System.EventHandler(this.LineStyleMenuItem_Click);
            // 
            // dashDotLineStyleMenuItem
            // 
            this.dashDotLineStyleMenuItem.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.dashDotLineStyleMenuItem.Name = "dashDotLineStyleMenuItem";
            resources.ApplyResources(this.dashDotLineStyleMenuItem, "dashDotLineStyleMenuItem");
            this.dashDotLineStyleMenuItem.Click += new System.EventHandler(this.LineStyleMenuItem_Click);
            // 
            // dashDotDotLineStyleMenuItem
            // 
            this.dashDotDotLineStyleMenuItem.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            this.dashDotDotLineStyleMenuItem.Name = "dashDotDotLineStyleMenuItem";
            resources.ApplyResources(this.dashDotDotLineStyleMenuItem, "dashDotDotLineStyleMenuItem");
            this.dashDotDotLineStyleMenuItem.Click += new System.EventHandler(this.LineStyleMenuItem_Click);
            // 
            // mainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mainToolStripContainer);
            this.Controls.Add(this.textMenuStrip);
            this.Controls.Add(this.mainStatusStrip);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.textMenuStrip;
            this.Name = "mainForm";
            this.Shown += new System.EventHandler(this.mainForm_Shown);
            this.mainToolStripContainer.ContentPanel.ResumeLayout(false);
            this.mainToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.mainToolStripContainer.TopToolStripPanel.PerformLayout();
            this.mainToolStripContainer.ResumeLayout(false);
            this.mainToolStripContainer.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel1.PerformLayout();
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.fileTabToolStrip.ResumeLayout(false);
            this.fileTabToolStrip.PerformLayout();
            this.commonToolStrip.ResumeLayout(false);
            this.commonToolStrip.PerformLayout();
            this.textToolStrip.ResumeLayout(false);
            this.textToolStrip.PerformLayout();
            this.figureToolStrip.ResumeLayout(false);
            this.figureToolStrip.PerformLayout();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.textMenuStrip.ResumeLayout(false);
            this.textMenuStrip.PerformLayout();
            this.figureContextMenuStrip.ResumeLayout(false);
            this.panelContextMenuStrip.ResumeLayout(false);
            this.richTextContextMenuStrip.ResumeLayout(false);
            this.figurePanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
