/*
 * Runs the editor's main window. It checks the license to choose between a full, resizable layout
 * and a fixed trial layout, creates the file-tab manager, and wires each toolbar button, drop-down
 * tool and menu item to the canvas of the active tab (activeChild). Tool handlers pass the chosen
 * value to activeChild. changeActiveObject works in the other direction: it refreshes enabled and
 * checked states from the current selection while updateFlag is cleared, so the refresh is not
 * applied back to the figures as edits. Edit commands go to the in-place rich-text editor when one
 * is active and to the selected figures otherwise. File, print, export and capture commands share
 * getPanelImage and the remembered folder in filepath, and OnClosing collects an answer for every
 * unsaved tab before closing any of them.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using System.ComponentModel.Design;

namespace pelveRio
{
    [GuidAttribute("6D8DC727-9714-4922-8C20-A5E0404E0492")]
    [LicenseProvider(typeof(oggFileLicenseProvider))]
    internal partial class mainForm : Form
    {
        /// <summary>
        /// Key read from the current user's registry by loadLicense and replaced through
        /// LicenseKey. It is static, so it can be filled before InitializeComponent runs and is
        /// shared by every instance.
        /// </summary>
        private static string _licenseKey;

        /// <summary>
        /// Result of the latest successful LicenseManager.Validate call. Each successful validation
        /// replaces it, and Dispose releases it.
        /// </summary>
        private License license;
        /// <summary>
        /// Last folder used by open, save, import or export. Every assignment in this class adds a
        /// trailing directory separator, so a tab name can be appended directly. It stays empty
        /// until the first such operation succeeds.
        /// </summary>
        private string filepath = string.Empty;

        /// <summary>
        /// Window size enforced while unlicensed. OnResizeEnd and OnSizeChanged snap the form back
        /// to 600 x 480, and setLicensedFormType places the trial splitter at this width minus 200,
        /// which is 400.
        /// </summary>
        Size limitSize = new Size(600, 480);

        /// <summary>
        /// Owns the open file tabs. Its ActivePanel is copied into activeChild whenever
        /// FileTabChange fires.
        /// </summary>
        private oggFileTabManager ftManager;
        /// <summary>
        /// Canvas of the active tab and the target of the tool, edit, print and capture commands.
        /// It is set in the constructor and in ftManager_FileTabChange.
        /// </summary>
        private oggChildPanel activeChild;

        /// <summary>
        /// Tool strips hosted inside the figure toolbar's drop-downs. The constructor builds them,
        /// and each change handler reads the selected value back from these fields.
        /// </summary>
        private oggColorToolStrip textColorTool;
        private oggColorToolStrip lineColorTool;
        private oggColorToolStrip backColorTool;
        private oggLineWidthToolStrip lineWidthTool;
        private oggLineStyleToolStrip lineStyleTool;
        private oggBalloonTailToolStrip balloonTailTool;
        private oggLineCapTypeToolStrip endCapTypeTool;
        private oggLineCapTypeToolStrip startCapTypeTool;
        private oggOpacityToolStrip opacityTool;
        private oggOutlineToolStrip outlineTool;

        /// <summary>
        /// Screen position of the cursor when a context menu was opened. A paste from that menu
        /// uses it, so the figures land where the user right-clicked rather than where the menu
        /// item was clicked.
        /// </summary>
        private Point contextPosition;
        /// <summary>
        /// True between OnResizeBegin and OnResizeEnd. While it is set, OnSizeChanged skips the
        /// trial size check during a drag.
        /// </summary>
        private bool sizeChanging = false;

        /// <summary>
        /// Cleared while changeActiveObject pushes selection state into the controls. The font and
        /// shadow handlers check it, so programmatic control changes are not sent back to the
        /// figures as edits.
        /// </summary>
        internal bool updateFlag = true;

        /// <summary>
        /// Language currently applied to the UI. oggLanguage.None means no choice has been made
        /// yet, and loadSettings resolves it from the thread's UI culture.
        /// </summary>
        private oggLanguage language;

        #region constructor, destructor


        public mainForm(string[] args)
        {
            // The registry key is loaded before InitializeComponent, and the license layout is
            // applied before any tab exists. For that reason setLicensedFormType skips its
            // per-panel loop during construction, because ftManager is still null.
            loadLicense();
            InitializeComponent();

            setLicensedFormType();
            // Saved settings are read only under a valid license, but the language resolution in
            // loadSettings runs either way.
            loadSettings();

            // Published through oggBroker so other classes can reach this form. It is set before
            // the first tab is created.
            oggBroker.mainForm = this;

            ftManager = new oggFileTabManager(mainPanel, fileTabToolStrip);
            // Tab switches update activeChild, the tool states, undo/redo and the save buttons
            // through ftManager_FileTabChange.
            ftManager.FileTabChange += new oggFileTabManager.FileTabChangeEventhandler(ftManager_FileTabChange);

            winToolStripLabel.Text = oggResourceManager.GetString("FileTabText");

            // If the first command-line argument names an existing file, that file is opened into
            // a new tab. LoadFile loads into activeChild right after adding the tab, so it expects
            // the new tab to be active by then. Otherwise an empty tab is created and made active
            // explicitly, so activeChild is set before changeActiveObject(null) runs below.
            if ((args.Length > 0) && File.Exists(args[0]))
            {
                LoadFile(args[0]);
            }
            else
            {
                AddNewFile();
                activeChild = ftManager.ActivePanel;
            }


            // Monoは狭い一覧を箱の幅まで広げないので、箱の幅にする
            fontSizeToolStrip.DropDownWidth = Type.GetType("Mono.Runtime") != null ? fontSizeToolStrip.Width : 20;
            fontSizeToolStrip.Invalidate();

            //イベントの割当
            figureListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.figureListView_MouseDown);

            // Fills the family combo with every installed font family name, then shows the default
            // UI font's name as the initial text.
            InstalledFontCollection font = new InstalledFontCollection();
            foreach (FontFamily family in font.Families)
            {
                fontFamilyToolStrip.Items.Add(family.Name);
            }
            fontFamilyToolStrip.Text = DefaultFont.Name;

            {

                // Each drop-down button gets its own ToolStripDropDown holding a custom tool
                // strip. For the three colour buttons, both the tool's change event and the
                // button-face click wired in the designer go to the same handler, so clicking the
                // face reapplies the colour already chosen.
                ToolStripDropDown dropDown1 = new ToolStripDropDown();

                textColorTool = new oggColorToolStrip();
                dropDown1.Items.Add(textColorTool);
                textColorToolStripDropDownButton.DropDown = dropDown1;
                textColorTool.ColorControl.ChangeColor += new oggColorControl.ChangeColorEventhandler(this.textColorControl_ChangeColor);

                ToolStripDropDown dropDown2 = new ToolStripDropDown();
                lineColorTool = new oggColorToolStrip();
                dropDown2.Items.Add(lineColorTool);
                lineColorToolStripDropDownButton.DropDown = dropDown2;
                lineColorTool.ColorControl.ChangeColor += new oggColorControl.ChangeColorEventhandler(this.lineColorControl_ChangeColor);

                ToolStripDropDown dropDown3 = new ToolStripDropDown();
                backColorTool = new oggColorToolStrip();
                dropDown3.Items.Add(backColorTool);
                backColorToolStripDropDownButton.DropDown = dropDown3;
                backColorTool.ColorControl.ChangeColor += new oggColorControl.ChangeColorEventhandler(this.backColorControl_ChangeColor);

                ToolStripDropDown dropDown4 = new ToolStripDropDown();
                lineWidthTool = new oggLineWidthToolStrip();
                dropDown4.Items.Add(lineWidthTool);
                borderWidthToolStripDropDownButton.DropDown = dropDown4;
                lineWidthTool.LineWidthControl.ChangeLineWidth += new oggLineWidthControl.ChangeLineWidthEventhandler(this.LineWidthControl_ChangeLineWidth);

                ToolStripDropDown dropDown5 = new ToolStripDropDown();
                lineStyleTool = new oggLineStyleToolStrip();
                dropDown5.Items.Add(lineStyleTool);
                borderStyleToolStripDropDownButton.DropDown = dropDown5;
                lineStyleTool.LineStyleControl.ChangeLineStyle += new oggLineStyleControl.ChangeLineStyleEventhandler(this.LineStyleControl_ChangeLineStyle);

                ToolStripDropDown dropDown6 = new ToolStripDropDown();
                balloonTailTool = new oggBalloonTailToolStrip();
                dropDown6.Items.Add(balloonTailTool);
                tailToolStripDropDownButton.DropDown = dropDown6;
                balloonTailTool.BalloonTailControl.ChangeTailType += new oggBalloonTailControl.ChangeTypeEventhandler(this.BalloonTailControl_ChangeTailType);

                ToolStripDropDown dropDown7 = new ToolStripDropDown();
                startCapTypeTool = new oggLineCapTypeToolStrip();
                // The start and end cap tools share one class. setCapSide tells each instance
                // which end of a line it edits.
                startCapTypeTool.LineCapControl.setCapSide(oggLineCapSide.Start);

                dropDown7.Items.Add(startCapTypeTool);
                startCapTypeToolStripDropDownButton.DropDown = dropDown7;
                startCapTypeTool.LineCapControl.ChangeCapType += new oggLineCapControl.ChangeCapTypeEventhandler(this.StartCapControl_ChangeCapType);

                ToolStripDropDown dropDown8 = new ToolStripDropDown();
                endCapTypeTool = new oggLineCapTypeToolStrip();
                endCapTypeTool.LineCapControl.setCapSide(oggLineCapSide.End);

                dropDown8.Items.Add(endCapTypeTool);
                endCapTypeToolStripDropDownButton.DropDown = dropDown8;
                endCapTypeTool.LineCapControl.ChangeCapType += new oggLineCapControl.ChangeCapTypeEventhandler(this.EndCapControl_ChangeCapType);

                ToolStripDropDown dropDown9 = new ToolStripDropDown();
                opacityTool = new oggOpacityToolStrip();
                dropDown9.Items.Add(opacityTool);
                opacityToolStripDropDownButton.DropDown = dropDown9;
                opacityTool.OpacityControl.ChangeOpacity += new oggOpacityControl.ChangeOpacityEventhandler(this.OpacityControl_ChangeOpacity);


                ToolStripDropDown dropDown10 = new ToolStripDropDown();
                outlineTool = new oggOutlineToolStrip();
                dropDown10.Items.Add(outlineTool);
                outlineToolStripDropDownButton.DropDown = dropDown10;
                outlineTool.OutlineControl.ChangeOutlineType += new oggOutlineControl.ChangeOutlineTypeEventhandler(this.OutlineControl_ChangeOutlineType);

                // Initial colours are black text and lines on a white background. They are set on
                // both the tool and the button swatch so the two agree.
                textColorTool.Color = Color.Black;
                lineColorTool.Color = Color.Black;
                backColorTool.Color = Color.White;

                textColorToolStripDropDownButton.Color = Color.Black;
                lineColorToolStripDropDownButton.Color = Color.Black;
                backColorToolStripDropDownButton.Color = Color.White;

                // Disables the selection-dependent tools and menus for the empty starting state.
                // It reads activeChild.FigureCount, so it must run after a tab exists.
                changeActiveObject(null);



                // Items in the shape list can be dragged, and figureListView_ItemDrag supplies the
                // drag data.
                this.figureListView.ItemDrag += new ItemDragEventHandler(this.figureListView_ItemDrag);

                // The page-setup dialog comes from a field initializer, not from the designer's
                // components. It is therefore bound to the shared print document here and released
                // explicitly in Dispose.
                pageSetupDialog.Document = printDocument;
                pageSetupDialog.StartPosition = FormStartPosition.CenterParent;
            }
        }

        /// <summary>
        /// Builds the license file path by appending a fixed file name, with a backslash separator,
        /// to the entry assembly's folder.
        /// </summary>
        public static String getLicenseFileName()
        {
            Assembly asm = Assembly.GetEntryAssembly();
            return Path.GetDirectoryName(asm.Location) + "\\SpeechEgg.lic";
        }

        /// <summary>
        /// ライセンスキーの読込
        /// </summary>
        public static void loadLicense()
        {
            // Opens the current-user key read-only. If the key is absent, _licenseKey is left
            // unchanged.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Ogg\HostKeys", false);
            if (key == null)
            {
                return;
            }
            // The value name is this class's GUID from its GuidAttribute, the same name that
            // registToolStripMenuItem_Click writes.
            _licenseKey = (String)key.GetValue(typeof(mainForm).GUID.ToString());
            key.Close();
        }
        #endregion

        #region ライセンス関係

        /// <summary>
        /// 画面表示を認証状態に合わせる
        /// </summary>
        private void setLicensedFormType()
        {
            // LicenseManager.Validate throws LicenseException when the check fails, so the try
            // block holds the full layout and the catch block the trial layout. This method runs
            // from the constructor and again after a key is registered.
            try
            {

                license = LicenseManager.Validate(typeof(mainForm), this);

                this.Text = "SpeechEgg";
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.SizeGripStyle = SizeGripStyle.Show;
                this.mainStatusStrip.SizingGrip = true;
                this.mainSplitContainer.IsSplitterFixed = false;
                // The right-hand panel keeps 168 pixels. For example, a 1000-pixel-wide container
                // gives a splitter distance of 832.
                this.mainSplitContainer.SplitterDistance = this.mainSplitContainer.Width - 168;
                this.MaximizeBox = true;

                // Licensed layout puts the common toolbar alone on row 1, with the text and figure
                // toolbars side by side on row 2 and the figure toolbar at x = 340.
                this.mainToolStripContainer.TopToolStripPanel.Join(this.commonToolStrip, 1);
                this.commonToolStrip.Location = new Point(0, 0);

                this.mainToolStripContainer.TopToolStripPanel.Join(this.textToolStrip, 2);
                this.textToolStrip.Location = new Point(0, 25);

                this.mainToolStripContainer.TopToolStripPanel.Join(this.figureToolStrip, 2);
                this.figureToolStrip.Location = new Point(340, 25);

                // ftManager is non-null only after construction, that is, when this runs after a
                // key is registered. In that case every open panel is switched to licensed mode
                // and resized.
                if (ftManager != null)
                {
                    for (int i = 0; i < ftManager.Count; i++)
                    {
                        ftManager[i].Panel.License = true;
                        ftManager[i].Panel.computePanelSize();
                    }
                }
            }
            catch (LicenseException)
            {
                // Trial layout uses a fixed, non-maximizable window and a locked splitter at 400
                // pixels. The figure toolbar moves to the bottom panel, and the text toolbar stays
                // on the second top row.
                this.Text = "SpeechEgg " + oggResourceManager.GetString("TrialCapture");
                this.FormBorderStyle = FormBorderStyle.Fixed3D;
                this.SizeGripStyle = SizeGripStyle.Hide;
                this.mainStatusStrip.SizingGrip = false;
                this.mainSplitContainer.IsSplitterFixed = true;
                this.mainSplitContainer.SplitterDistance = limitSize.Width - 200;
                this.MaximizeBox = false;

                this.mainToolStripContainer.TopToolStripPanel.Join(this.commonToolStrip, 1);
                this.commonToolStrip.Location = new Point(0, 0);

                this.mainToolStripContainer.BottomToolStripPanel.Join(this.figureToolStrip, 1);
                this.figureToolStrip.Location = new Point(0, 0);

                this.mainToolStripContainer.TopToolStripPanel.Join(this.textToolStrip, 2);
                this.textToolStrip.Location = new Point(0, 25);

            }
        }

        /// <summary>
        /// 非認証の時にトライアルであることを示すダイアログを表示
        /// </summary>
        private void showTrialDialog()
        {
            // Validates again and shows the trial notice modally only on failure. A valid license
            // just refreshes the license field. mainForm_Shown calls this once after the first
            // display.
            try
            {
                license = LicenseManager.Validate(typeof(mainForm), this);
            }
            catch (LicenseException)
            {
                oggTrialDialog dlg = new oggTrialDialog();
                dlg.ShowDialog(this);
            }
        }

        #endregion

        #region 初期化、終了処理

        /// <summary>
        /// 前回保存保存された設定の読込
        /// </summary>
        private void loadSettings()
        {
            // Settings load only under a valid license. Without one, the language is reset to
            // None, so a trial run always follows the OS UI culture.
            try
            {
                license = LicenseManager.Validate(typeof(mainForm), this);
                oggSettings.LoadFromXmlFile();
                oggSettings.Instance.LoadFormSettings(this);
            }
            catch (LicenseException)
            {
                language = oggLanguage.None;
            }

            // 言語が設定されていない場合はシステムのOSの言語と同じにする
            if (language == oggLanguage.None)
            {
                // Only the ja-JP culture selects Japanese; any other culture maps to Default.
                if (Thread.CurrentThread.CurrentUICulture.Name == "ja-JP")
                {
                    language = oggLanguage.Japanese;
                }
                else
                {
                    language = oggLanguage.Default;
                }
            }

            // 言語チェックマークの設定
            if (Thread.CurrentThread.CurrentUICulture.Name == "ja-JP" && language == oggLanguage.Japanese)
            {
                englishToolStripMenuItem.Checked = false;
                japaneseToolStripMenuItem.Checked = true;

            }
            else if (Thread.CurrentThread.CurrentUICulture.Name != "ja-JP" && language == oggLanguage.Default)
            {
                englishToolStripMenuItem.Checked = true;
                japaneseToolStripMenuItem.Checked = false;
            }
            else
            {
                // Reached only when the wanted language differs from the running UI culture. For
                // example, an en-US system with Japanese saved calls changeCulture(Japanese). When
                // they match, only the check marks are set, because the loaded resources are
                // already correct.
                changeCulture(language);
            }
        }

        /// <summary>
        /// 前回のツールバー位置を設定
        /// </summary>
        /// <param name="ta">TabAlignment</param>
        /// <param name="ts">ToolStrip</param>
        private void restoreToolStripOrientation(TabAlignment ta, ToolStrip ts)
        {
            // Reuses TabAlignment as a side marker and joins the strip to the matching
            // ToolStripContainer panel. Any other value leaves the strip where it is.
            switch (ta)
            {
                case TabAlignment.Top:
                    this.mainToolStripContainer.TopToolStripPanel.Join(ts);
                    break;
                case TabAlignment.Bottom:
                    this.mainToolStripContainer.BottomToolStripPanel.Join(ts);
                    break;
                case TabAlignment.Left:
                    this.mainToolStripContainer.LeftToolStripPanel.Join(ts);
                    break;
                case TabAlignment.Right:
                    this.mainToolStripContainer.RightToolStripPanel.Join(ts);
                    break;
            }

        }

        /// <summary>
        /// 現在の設定を保存
        /// </summary>
        private void saveSettings()
        {
            // Form state is captured into the settings object first and then written to the XML
            // file. OnClosing calls this whether or not the close was cancelled.
            oggSettings.Instance.SaveFormSettings(this);
            oggSettings.SaveToXmlFile();
        }

        /// <summary>
        /// 現在のツールバーの位置を保存
        /// </summary>
        /// <param name="ts"></param>
        /// <param name="name"></param>
        private void saveToolStripOrientation(ToolStrip ts, string name)
        {
            // Inverse of restoreToolStripOrientation: stores which side holds the strip under the
            // given settings name. A strip in none of the four panels leaves the setting
            // untouched.
            if (this.mainToolStripContainer.TopToolStripPanel.Contains(ts))
            {
                Properties.Settings.Default[name] = TabAlignment.Top;
            }
            else if (this.mainToolStripContainer.BottomToolStripPanel.Contains(ts))
            {
                Properties.Settings.Default[name] = TabAlignment.Bottom;
            }
            else if (this.mainToolStripContainer.LeftToolStripPanel.Contains(ts))
            {
                Properties.Settings.Default[name] = TabAlignment.Left;
            }
            else if (this.mainToolStripContainer.RightToolStripPanel.Contains(ts))
            {
                Properties.Settings.Default[name] = TabAlignment.Right;
            }
        }


        /// <summary>
        /// 言語設定の変更
        /// </summary>
        /// <param name="language">言語</param>
        private void changeCulture(oggLanguage _language)
        {
            // Stores the language, sets the menu check marks and switches the thread's UI culture.
            // It then re-reads every localized string from the form's resources.
            language = _language;
            string strCulture;
            switch (language)
            {
                case oggLanguage.Japanese:
                    strCulture = "ja-JP";
                    englishToolStripMenuItem.Checked = false;
                    japaneseToolStripMenuItem.Checked = true;
                    break;
                default:
                    strCulture = "en";
                    englishToolStripMenuItem.Checked = true;
                    japaneseToolStripMenuItem.Checked = false;
                    break;
            }
            CultureInfo ci = new CultureInfo(strCulture);
            Thread.CurrentThread.CurrentUICulture = ci;

            ResourceManager rm = new ResourceManager(typeof(mainForm));

            // Controls covers only the form's control tree. The three context menus are not in it,
            // so each is relocalized separately, and the page-setup dialog relocalizes itself.
            oggLocalization.ChangeCulture(Controls, rm);
            pageSetupDialog.ChangeCulture();

            oggLocalization.ChangeContextMenuStripCulture(figureContextMenuStrip, rm);
            oggLocalization.ChangeContextMenuStripCulture(panelContextMenuStrip, rm);
            oggLocalization.ChangeContextMenuStripCulture(richTextContextMenuStrip, rm);

            this.figureListView.Refresh();
        }
        #endregion

        private void figureListView_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press on the shape list, not only one that starts a drag, clears the canvas
            // selection and repaints the canvas.
            activeChild.ClearSelectedFigure();
            activeChild.Invalidate();
        }

        private void mainPanel_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = (Panel)sender;
            // Draws a gray frame inset by two pixels. For example, a 500 x 400 panel gets a
            // rectangle from (0,0) to (498,398).
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, panel.Width - 2, panel.Height - 2);
        }

        private void figureListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The drag data is the item's display text, passed as a plain string with the Move
            // effect.
            figureListView.DoDragDrop(((ListViewItem)e.Item).Text, DragDropEffects.Move);
        }


        /// <summary>
        /// An empty name creates an untitled tab. LoadFile passes the file name without its
        /// extension.
        /// </summary>
        private void AddNewFile(String name)
        {
            //ファイルを新規作成
            ftManager.AddNewFileTab(name);
        }

        private void AddNewFile()
        {
            AddNewFile(String.Empty);
        }

        /// <summary>
        /// Called with the current selection, which is null or empty when nothing is selected, to
        /// refresh tool and menu states. updateFlag is cleared for the whole refresh and restored
        /// in finally, so an exception cannot leave the font and shadow handlers ignoring user
        /// input.
        /// </summary>
        public void changeActiveObject(List<oggObject> selectedFigures)
        {
            updateFlag = false;
            try
            {

                // Save, export, snapshot and select-all depend here only on the canvas having
                // figures. updateSaveMenu may later override the save items with the tab's
                // NeedSave state.
                exportImageToolStripMenuItem.Enabled = (activeChild.FigureCount > 0);
                snapShotToolStripButton.Enabled = (activeChild.FigureCount > 0);
                snapShotToolStripMenuItem.Enabled = (activeChild.FigureCount > 0);
                saveToolStripMenuItem.Enabled = (activeChild.FigureCount > 0);
                SaveToolStripButton.Enabled = (activeChild.FigureCount > 0);
                saveAsToolStripMenuItem.Enabled = (activeChild.FigureCount > 0);
                allSelectToolStripMenuItem.Enabled = (activeChild.FigureCount > 0);


                if (selectedFigures != null && selectedFigures.Count > 0)
                {
                    // Capabilities are OR-ed over the selection, so one text figure among plain
                    // shapes enables the font tools. Fix is AND-ed, so the fix items are checked
                    // only when every selected figure is fixed.
                    bool hasText = false;
                    bool hasBorder = false;
                    bool hasBackground = false;
                    bool hasTail = false;
                    bool hasShadow = false;
                    bool hasCap = false;
                    bool hasOutline = false;

                    bool fixedFig = true;
                    foreach (oggObject fig in selectedFigures)
                    {
                        if (fig is oggIHaveText) hasText = true;
                        if (fig is oggIHaveBorder) hasBorder = true;
                        if (fig is oggIHaveBackground) hasBackground = true;
                        if (fig is oggIHaveTail) hasTail = true;
                        if (fig is oggIHaveShadow) hasShadow = true;
                        if (fig is oggIHaveCap) hasCap = true;
                        if (fig is oggIHaveOutline) hasOutline = true;

                        fixedFig &= fig.Fix;
                    }
                    // enableTools also clears the font text and the check states, so the loop
                    // below must run after it to fill them again.
                    enableTools(hasText, hasBorder, hasBackground, hasTail, hasShadow, hasCap, hasOutline);

                    fixToolStripMenuItem.Checked = fixedFig;
                    fixFigureToolStripMenuItem.Checked = fixedFig;

                    editTextToolStripMenuItem.Enabled = hasText;

                    shadowToolStripButton.Checked = false;
                    shadowToolStripMenuItem.Checked = false;

                    // Each text figure overwrites the font tools, so with several selected, the
                    // last one's font and alignment are shown. Shadow is checked if any selected
                    // shadow-capable figure has it on.
                    foreach (oggObject fig in selectedFigures)
                    {
                        if (fig is oggIHaveText)
                        {
                            changeFontTool((oggIHaveText)fig);
                        }
                        if (fig is oggIHaveShadow)
                        {
                            shadowToolStripButton.Checked |= ((oggIHaveShadow)fig).Shadow;
                            shadowToolStripMenuItem.Checked = shadowToolStripButton.Checked;
                        }
                    }

                    enableMenu(true);
                }
                else
                {
                    enableTools(false, false, false, false, false, false, false);
                    enableMenu(false);
                }
            }
            finally
            {
                updateFlag = true;
            }
        }


        /// <summary>
        /// メニューの活性化・非活性化
        /// </summary>
        /// <param name="enabled"></param>
        private void enableMenu(bool enabled)
        {
            // Keeps the cut, copy, order, delete and fix items of the main menu, the toolbar and
            // both figure context menus in step with whether anything is selected. Paste items are
            // not touched here.
            this.cutToolStripMenuItem.Enabled = enabled;
            this.copyToolStripMenuItem.Enabled = enabled;
            this.orderToolStripMenuItem.Enabled = enabled;
            this.deleteToolStripMenuItem.Enabled = enabled;
            this.CutToolStripButton.Enabled = enabled;
            this.CopyToolStripButton.Enabled = enabled;

            this.cutFigureMenuItem.Enabled = enabled;
            this.cutPanelMenuItem.Enabled = enabled;
            this.copyFigureMenuItem.Enabled = enabled;
            this.copyPanelMenuItem.Enabled = enabled;

            this.fixFigureToolStripMenuItem.Enabled = enabled;
            this.fixToolStripMenuItem.Enabled = enabled;
        }

        /// <summary>
        /// Each flag gates the controls for one capability and resets their displayed state.
        /// Opacity is enabled when either lines or backgrounds are present, so a line-only
        /// selection still allows it.
        /// </summary>
        private void enableTools(bool enableFont, bool enableLine, bool enableBack, bool enableTail, bool enableShadow, bool enableCap, bool enableOutline)
        {
            fontFamilyToolStrip.Enabled = enableFont;
            fontSizeToolStrip.Enabled = enableFont;
            fontFamilyToolStrip.Text = "";
            fontSizeToolStrip.Text = "";
            hLeftToolStripButton.Enabled = enableFont;
            hCenterToolStripButton.Enabled = enableFont;
            hRightToolStripButton.Enabled = enableFont;
            hLeftToolStripButton.Checked = false;
            hCenterToolStripButton.Checked = false;
            hRightToolStripButton.Checked = false;
            boldToolStripButton.Enabled = enableFont;
            italicToolStripButton.Enabled = enableFont;
            ulineToolStripButton.Enabled = enableFont;
            boldToolStripButton.Checked = false;
            italicToolStripButton.Checked = false;
            ulineToolStripButton.Checked = false;

            fontToolStripMenuItem.Enabled = enableFont;
            alignLeftToolStripMenuItem.Enabled = enableFont;
            alignCenterToolStripMenuItem.Enabled = enableFont;
            alignRightToolStripMenuItem.Enabled = enableFont;

            // The text colour button follows the font flag, so it is enabled exactly when a text
            // figure is selected.
            textColorToolStripDropDownButton.Enabled = enableFont;
            lineColorToolStripDropDownButton.Enabled = enableLine;
            backColorToolStripDropDownButton.Enabled = enableBack;

            shadowToolStripButton.Enabled = enableShadow;
            shadowToolStripMenuItem.Enabled = enableShadow;
            shadowToolStripButton.Checked = false;
            shadowToolStripMenuItem.Checked = false;


            borderWidthToolStripDropDownButton.Enabled = enableLine;
            borderStyleToolStripDropDownButton.Enabled = enableLine;
            lineWidthToolStripMenuItem.Enabled = enableLine;
            dashStyleToolStripMenuItem.Enabled = enableLine;

            opacityToolStripDropDownButton.Enabled = enableLine || enableBack;
            opacityToolStripMenuItem.Enabled = enableLine || enableBack;

            startCapTypeToolStripDropDownButton.Enabled = enableCap;
            endCapTypeToolStripDropDownButton.Enabled = enableCap;

            tailToolStripDropDownButton.Enabled = enableTail;

            outlineToolStripDropDownButton.Enabled = enableOutline;
        }



        /// <summary>
        /// Owner-draw routine that renders each font name in its own family. The edit portion of
        /// the box is drawn with a clone of the default font instead.
        /// </summary>
        private void cmb_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            Font f;
            float fontHeight;
            String itemText;
            ComboBox cmb = (ComboBox)sender;

            // A negative index means the edit area has no item, so the box's own text is drawn
            // instead.
            if (e.Index >= 0)
            {
                itemText = cmb.Items[e.Index].ToString();
            }
            else
            {
                itemText = cmb.Text;
            }

            if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
            {
                f = (Font)DefaultFont.Clone();
            }
            else
            {
                try
                {
                    // Sample size scales with the item height, so 20-pixel items give 14-point
                    // text. If a family cannot be constructed, ArgumentException is caught and the
                    // default family is used at half the item height, which is 10 points.
                    f = new Font(itemText, cmb.ItemHeight * 0.7f, GraphicsUnit.Point);
                }
                catch (ArgumentException)
                {
                    f = new Font(DefaultFont.Name, cmb.ItemHeight / 2f, GraphicsUnit.Point);
                }


            }

            {
                Rectangle rc = e.Bounds;
                Size size = TextRenderer.MeasureText(e.Graphics, itemText, f);
                // The vertical centring offset uses integer arithmetic. For example, bounds 20
                // high and text 14 high give an offset of 3.
                fontHeight = (rc.Height - size.Height) / 2;
            }
            TextRenderer.DrawText(e.Graphics, itemText, f,
                                  new Point(e.Bounds.X, (int)(e.Bounds.Y + fontHeight)),
                                  e.ForeColor);
            // A font is created for every item drawn, so it is disposed here right after drawing.
            f.Dispose();
            e.DrawFocusRectangle();
        }


        /// <summary>
        /// Shows a text figure's font, colour and alignment in the text toolbar.
        /// </summary>
        public void changeFontTool(oggIHaveText obj)
        {
            changeFontTool(obj.Font, obj.TextColor, obj.oggHorizontalAlignment);
        }

        public void changeFontTool(Font font, Color color, oggHorizontalAlignment align)
        {
            // A null font clears the size, family and style displays and resets the text colour
            // tool to white. The alignment buttons below are still updated from align.
            if (font == null)
            {
                fontSizeToolStrip.Text = "";
                fontFamilyToolStrip.Text = "";
                boldToolStripButton.Checked = false;
                italicToolStripButton.Checked = false;
                ulineToolStripButton.Checked = false;
                if (textColorTool != null)
                {
                    textColorTool.Color = Color.White;
                    textColorToolStripDropDownButton.Color = textColorTool.Color;
                }
            }
            else
            {
                fontSizeToolStrip.Text = font.Size.ToString();
                fontFamilyToolStrip.Text = font.FontFamily.Name;
                boldToolStripButton.Checked = font.Bold;
                italicToolStripButton.Checked = font.Italic;
                // The bold, italic and underline checks mirror the figure's font style flags.
                ulineToolStripButton.Checked = font.Underline;


            }

            this.hLeftToolStripButton.Checked = false;
            this.hRightToolStripButton.Checked = false;
            this.hCenterToolStripButton.Checked = false;

            // All three buttons are cleared first, so an alignment other than Left, Center or
            // Right leaves none checked.
            switch (align)
            {
                case oggHorizontalAlignment.Left:
                    this.hLeftToolStripButton.Checked = true;
                    break;
                case oggHorizontalAlignment.Center:
                    this.hCenterToolStripButton.Checked = true;
                    break;
                case oggHorizontalAlignment.Right:
                    this.hRightToolStripButton.Checked = true;
                    break;
            }
        }

        public void ShowFigureContextMenu()
        {
            // Stores the screen position for pasteFigureMenuItem_Click before showing the menu
            // there. ShowPanelContextMenu below does the same for the canvas menu.
            contextPosition = Cursor.Position;
            figureContextMenuStrip.Show(Cursor.Position);
        }

        public void ShowPanelContextMenu()
        {
            contextPosition = Cursor.Position;
            panelContextMenuStrip.Show(Cursor.Position);
        }

        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);
        }

        /// <summary>
        /// The tool handlers from here on share one pattern. When a canvas exists, the tool's
        /// current value is read back from its field and passed to the matching change method on
        /// activeChild.
        /// </summary>
        private void BalloonTailControl_ChangeTailType(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeBalloonTail(balloonTailTool.TailType);
            }
        }

        private void backColorControl_ChangeColor(object sender, EventArgs e)
        {

            // A colour equal to ARGB(0,0,0,0) is ignored, leaving the swatch and figures
            // unchanged. Otherwise the swatch is updated before the canvas. The line and text
            // colour handlers below follow the same rule.
            if ((activeChild != null) && (backColorTool.Color != Color.FromArgb(0, 0, 0, 0)))
            {
                backColorToolStripDropDownButton.Color = backColorTool.Color;

                activeChild.changeBackColor(backColorTool.Color);
            }
        }
        private void lineColorControl_ChangeColor(object sender, EventArgs e)
        {

            if ((activeChild != null) && (lineColorTool.Color != Color.FromArgb(0, 0, 0, 0)))
            {
                lineColorToolStripDropDownButton.Color = lineColorTool.Color;

                activeChild.changeBorderColor(lineColorTool.Color);
            }
        }

        private void textColorControl_ChangeColor(object sender, EventArgs e)
        {

            if ((activeChild != null) && (textColorTool.Color != Color.FromArgb(0, 0, 0, 0)))
            {
                textColorToolStripDropDownButton.Color = textColorTool.Color;

                activeChild.changeTextColor(textColorTool.Color);
            }
        }

        private void LineWidthControl_ChangeLineWidth(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeLineWidth(lineWidthTool.LineWidth);
            }
        }

        private void LineStyleControl_ChangeLineStyle(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeLineStyle(lineStyleTool.DashStyle);
            }
        }

        private void StartCapControl_ChangeCapType(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeStartCapType(startCapTypeTool.CapType);
            }
        }

        private void EndCapControl_ChangeCapType(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeEndCapType(endCapTypeTool.CapType);
            }
        }

        private void OpacityControl_ChangeOpacity(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeOpacity(opacityTool.Opacity);
            }
        }
        private void OutlineControl_ChangeOutlineType(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeOutline(outlineTool.OutlineType);
            }
        }


        /// <summary>
        /// The toolbar alignment buttons and the Format menu alignment items share these handlers.
        /// They pass the WinForms HorizontalAlignment, while changeFontTool reads the figure's
        /// oggHorizontalAlignment.
        /// </summary>
        private void hCenterToolStripButton_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                activeChild.changeHorizontalAlignment(HorizontalAlignment.Center);
            }
        }

        private void hLeftToolStripButton_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                activeChild.changeHorizontalAlignment(HorizontalAlignment.Left);
            }
        }

        private void hRightToolStripButton_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                activeChild.changeHorizontalAlignment(HorizontalAlignment.Right);
            }
        }

        /// <summary>
        /// Each style button passes a single FontStyle flag to the canvas. CheckOnClick has already
        /// flipped the button's check before this handler runs.
        /// </summary>
        private void boldToolStripButton_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                activeChild.changeFontStyle(FontStyle.Bold);
            }
        }

        private void italicToolStripButton_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                activeChild.changeFontStyle(FontStyle.Italic);
            }
        }

        private void ulineToolStripButton_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                activeChild.changeFontStyle(FontStyle.Underline);
            }
        }

        /// <summary>
        /// Works with Enter, using ToolTipText to hold the last accepted size. Text that is not a
        /// number on leaving is replaced by that value; for example, entering with 12 and leaving
        /// with abc restores 12.
        /// </summary>
        private void fontSizeToolStrip_Leave(object sender, EventArgs e)
        {
            ToolStripComboBox tscb = (ToolStripComboBox)sender;

            float size;
            if (!float.TryParse(tscb.Text, out size))
            {
                tscb.Text = tscb.ToolTipText;
            }
            tscb.ToolTipText = tscb.Text;
        }

        private void fontSizeToolStrip_Enter(object sender, EventArgs e)
        {
            ToolStripComboBox tscb = (ToolStripComboBox)sender;
            tscb.ToolTipText = tscb.Text;
        }


        /// <summary>
        /// Ignored during changeActiveObject's refresh. Otherwise the typed or chosen text is
        /// parsed as a float and sent to the canvas.
        /// </summary>
        private void fontSizeToolStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updateFlag)
            {
                ToolStripComboBox tsb = (ToolStripComboBox)sender;
                float size;

                float.TryParse(tsb.Text, out size);

                if (activeChild != null)
                {
                    activeChild.changeFontSize(size);
                }
            }
        }

        /// <summary>
        /// Also skipped during the refresh. The chosen name comes from the installed family list
        /// filled in the constructor.
        /// </summary>
        private void fontFamilyToolStrip_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (updateFlag)
            {
                ToolStripComboBox tsb = (ToolStripComboBox)sender;

                if (activeChild != null)
                {
                    activeChild.changeFontFamily(new FontFamily(tsb.Text));
                }
            }
        }

        /// <summary>
        /// Shared by the toolbar button and the Format menu item, both set to CheckOnClick, so the
        /// sender already holds the new state. The other control is set to match before the canvas
        /// is updated.
        /// </summary>
        private void shadowToolStripButton_Click(object sender, EventArgs e)
        {
            if (updateFlag)
            {
                bool check = false;
                if (sender is ToolStripButton)
                {
                    ToolStripButton tsb = (ToolStripButton)sender;
                    check = tsb.Checked;
                    shadowToolStripMenuItem.Checked = check;
                }
                else if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = (ToolStripMenuItem)sender;
                    check = mi.Checked;
                    shadowToolStripButton.Checked = check;
                }

                if (activeChild != null)
                {
                    activeChild.changeShadow(check);
                }
            }
        }

        /// <summary>
        /// The canvas recomputes its size whenever the splitter moves, just as it does at the end
        /// of a window resize.
        /// </summary>
        private void mainSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (activeChild != null)
            {
                activeChild.computePanelSize();
            }
        }

        private void ftManager_FileTabChange(object sender, EventArgs e)
        {
            // The new panel is sized to the host minus 1 pixel in width and 2 in height. Tool
            // states, undo/redo buttons and save items are then refreshed in that order;
            // updateSaveMenu comes last so the tab's NeedSave decides the save items.
            activeChild = ftManager.ActivePanel;
            activeChild.Width = mainPanel.Width - 1;
            activeChild.Height = mainPanel.Height - 2;

            changeActiveObject(activeChild.SelectedFigures);
            activeChild.updateUndoRedoTool();
            updateSaveMenu();
        }

        /// <summary>
        /// Save and Save As, on both menu and toolbar, are enabled only when the active tab has
        /// unsaved changes.
        /// </summary>
        public void updateSaveMenu()
        {
            bool flag = ftManager.ActiveTab.NeedSave;
            SaveToolStripButton.Enabled = flag;
            saveToolStripMenuItem.Enabled = flag;
            saveAsToolStripMenuItem.Enabled = flag;
        }

        protected override void OnResizeBegin(EventArgs e)
        {
            sizeChanging = true;
            base.OnResizeBegin(e);
        }

        /// <summary>
        /// At the end of a drag, the canvas is resized once. Without a license, the window then
        /// snaps back to limitSize and leaves the maximized state. sizeChanging is still true while
        /// Size is set here, so the resulting OnSizeChanged skips its own check.
        /// </summary>
        protected override void OnResizeEnd(EventArgs e)
        {
            if (activeChild != null)
            {
                activeChild.computePanelSize();
            }

            base.OnResizeEnd(e);


            try
            {
                license = LicenseManager.Validate(typeof(mainForm), this);
            }
            catch (LicenseException)
            {
                this.Size = limitSize;
                if (this.WindowState == FormWindowState.Maximized) this.WindowState = FormWindowState.Normal;
                sizeChanging = false;
                return;
            }
            sizeChanging = false;
        }
        /// <summary>
        /// Size changes outside a drag, such as maximizing, are checked immediately. Without a
        /// license, the size is forced back to 600 x 480 and the maximized state is left.
        /// base.OnSizeChanged is still raised before returning, so listeners see the change.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (!sizeChanging)
            {
                try
                {
                    license = LicenseManager.Validate(typeof(mainForm), this);
                }
                catch (LicenseException)
                {
                    this.Size = limitSize;
                    base.OnSizeChanged(e);
                    if (this.WindowState == FormWindowState.Maximized) this.WindowState = FormWindowState.Normal;
                    return;
                }
            }
            base.OnSizeChanged(e);
        }



        #region 編集メニュー

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewFile();
        }

        /// <summary>
        /// While a text figure's rich-text editor is active, Delete removes the selected text;
        /// otherwise the selected figures are removed. The cut, copy, paste, undo, redo and
        /// select-all handlers route the same way.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rtbox = activeChild.getActiveRichTextBox();
                if (rtbox == null)
                {
                    activeChild.RemoveSelectedFigure();
                }
                else
                {
                    rtbox.SelectedText = "";
                }
            }
        }

        /// <summary>
        /// Returns early when nothing is selected. Figures are wrapped in an aggregation and placed
        /// on the clipboard under the application's serializable format, which PasteFigures checks
        /// first.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild.SelectedFigures.Count == 0)
            {
                return;
            }

            if (activeChild != null)
            {
                RichTextBox rtbox = activeChild.getActiveRichTextBox();
                if (rtbox == null)
                {
                    oggAggregation aggregation = new oggAggregation(activeChild.SelectedFigures);
                    oggClipboard.SetMetafile(this, aggregation, oggSerializableObject.FormatName);

                }
                else
                {
                    rtbox.Copy();
                }
            }
        }

        /// <summary>
        /// Cutting figures is a copy followed by removal, so the clipboard holds the figures before
        /// they leave the canvas.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rtbox = activeChild.getActiveRichTextBox();
                if (rtbox == null)
                {
                    copyToolStripMenuItem_Click(sender, e);
                    activeChild.RemoveSelectedFigure();
                }
                else
                {
                    rtbox.Cut();
                }
            }
        }

        /// <summary>
        /// new Point() equals Point.Empty, which PasteFigures reads as having no target, so toolbar
        /// and Edit menu pastes are centred.
        /// </summary>
        private void PasteToolStripButton_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rtbox = activeChild.getActiveRichTextBox();
                if (rtbox == null)
                {
                    PasteFigures(new Point());
                }
                else
                {
                    rtbox.Paste();
                }
            }
        }

        /// <summary>
        /// Context-menu paste uses the remembered right-click position, converted to canvas
        /// coordinates. A position that converts to exactly (0,0) is treated like no position and
        /// centred.
        /// </summary>
        private void pasteFigureMenuItem_Click(object sender, EventArgs e)
        {
            PasteFigures(activeChild.PointToClient(contextPosition));
        }

        /// <summary>
        /// Tries clipboard formats in a fixed order: the application's own figures, plain text
        /// without RTF, RTF, bitmap image, enhanced metafile, then a raw PNG stream. The first
        /// match wins, and one batch of figures is added.
        /// </summary>
        private void PasteFigures(Point position)
        {
            Point pt = new Point();
            if (Clipboard.ContainsData(oggSerializableObject.FormatName))
            {
                IDataObject iData = Clipboard.GetDataObject();

                if (iData.GetDataPresent(oggSerializableObject.FormatName))
                {
                    // The aggregation is deserialized and the canvas selection cleared. Each
                    // figure is then rebuilt relative to the aggregation's position while the
                    // group's bounding box is measured.
                    oggSerializableAggregation sAg = oggClipboard.DeserializeStream((MemoryStream)iData.GetData(oggSerializableObject.FormatName));
                    activeChild.ClearSelectedFigure();
                    int minX = int.MaxValue;
                    int minY = int.MaxValue;
                    int maxX = 0;
                    int maxY = 0;
                    oggObject[] figs = new oggObject[sAg.figures.Length];
                    for (int i = 0; i < sAg.figures.Length; i++)
                    {
                        // Example: an aggregation at (100,100) with figures at (110,120) sized
                        // 50x30 and (200,150) sized 40x40 gives relative points (10,20) and
                        // (100,50). The bounds are then 10..140 by 20..90, so a 130 x 70 box is
                        // centred.
                        pt = new Point(sAg.figures[i].position.X - sAg.position.X, sAg.figures[i].position.Y - sAg.position.Y);
                        oggObject fig = oggObject.getObjectFromType(sAg.figures[i].FigureType, activeChild, pt, 0, 0);
                        fig.FromSerialize(sAg.figures[i]);

                        fig.Position = pt;

                        minX = Math.Min(minX, pt.X);
                        minY = Math.Min(minY, pt.Y);
                        maxX = Math.Max(maxX, pt.X + fig.Width);
                        maxY = Math.Max(maxY, pt.Y + fig.Height);

                        figs[i] = fig;
                    }

                    if (position == Point.Empty)
                    {
                        position = getNewPosition(maxX - minX, maxY - minY);
                    }
                    // Every figure is shifted by the same offset, which keeps the group's internal
                    // layout.
                    for (int i = 0; i < figs.Length; i++)
                    {
                        figs[i].Position = new Point(figs[i].Position.X + position.X, figs[i].Position.Y + position.Y);
                    }
                    activeChild.AddFigure(figs);
                }
            }
            // リッチテキストにはプレーンテキストも付いているので、ここでは除いて下で書式ごと貼る
            else if (Clipboard.ContainsText(TextDataFormat.Text) && !Clipboard.ContainsText(TextDataFormat.Rtf))
            {
                // A 10 x 10 text figure is created at the origin and filled with Unicode text when
                // it is available. It is then grown to fit its text within the host panel's width
                // and placed.
                oggText txt = new oggText(activeChild, pt, 10, 10);
                IDataObject ido = Clipboard.GetDataObject();
                if (ido.GetDataPresent(DataFormats.UnicodeText))
                {
                    txt.Text = Clipboard.GetText(TextDataFormat.UnicodeText);
                }
                else
                {
                    txt.Text = Clipboard.GetText(TextDataFormat.Text);
                }
                txt.FitToText(mainPanel.Width);

                if (position == Point.Empty)
                {
                    position = getNewPosition(txt.Width, txt.Height);
                }
                txt.Position = position;

                oggObject[] t = { txt };
                activeChild.AddFigure(t);

            }
            else if (Clipboard.ContainsText(TextDataFormat.Rtf))
            {
                // RTF keeps its formatting and goes through the same fit-then-place steps as plain
                // text.
                oggText txt = new oggText(activeChild, pt, 10, 10);
                txt.RTF = Clipboard.GetText(TextDataFormat.Rtf);
                txt.FitToText(mainPanel.Width);

                if (position == Point.Empty)
                {
                    position = getNewPosition(txt.Width, txt.Height);
                }
                txt.Position = position;
                oggObject[] t = { txt };
                activeChild.AddFigure(t);
            }
            else if (Clipboard.ContainsImage())
            {
                // Bitmaps are added at their own pixel size.
                Image img = Clipboard.GetImage();
                oggImage o = new oggImage(activeChild, pt, img.Width, img.Height, img);

                if (position == Point.Empty)
                {
                    position = getNewPosition(o.Width, o.Height);
                }
                o.Position = position;
                oggObject[] t = { o };
                activeChild.AddFigure(t);
            }
            else
            {
                IDataObject iData = Clipboard.GetDataObject();

                if (iData.GetDataPresent(DataFormats.EnhancedMetafile))
                {
                    // Metafiles are scaled to at least 160 pixels wide while keeping their aspect
                    // ratio, so 80 x 40 becomes 160 x 80. Math.Max(img.Width, 1) keeps the
                    // division off zero.
                    Image img = oggClipboard.GetEnhMetafileOnClipboard(this.Handle);
                    int width = Math.Max(img.Width, 160);
                    int height = width * img.Height / Math.Max(img.Width, 1);

                    oggImage o = new oggImage(activeChild, pt, width, height, img);
                    if (position == Point.Empty)
                    {
                        position = getNewPosition(o.Width, o.Height);
                    }
                    o.Position = position;
                    oggObject[] t = { o };
                    activeChild.AddFigure(t);
                }
                else if (iData.GetDataPresent("PNG"))
                {
                    // This branch reads the PNG stream format that snapShotToolStripButton_Click
                    // writes when running under Mono.
                    MemoryStream ms = (MemoryStream)iData.GetData("PNG");
                    Image img = System.Drawing.Image.FromStream(ms);
                    oggImage o = new oggImage(activeChild, pt, img.Width, img.Height, img);
                    if (position == Point.Empty)
                    {
                        position = getNewPosition(o.Width, o.Height);
                    }
                    o.Position = position;
                    oggObject[] t = { o };
                    activeChild.AddFigure(t);



                }
            }
        }

        /// <summary>
        /// Centres a width x height box on the canvas, clamps the corner to at least (10,10), then
        /// maps it from host-panel to canvas coordinates. For example, an 800 x 600 canvas and a
        /// 200 x 100 box give (300,250); a 900-wide box gives x = -50, which is clamped to 10.
        /// </summary>
        private Point getNewPosition(int width, int height)
        {
            Point pt = new Point((activeChild.Width - width) / 2, (activeChild.Height - height) / 2);
            if (pt.X < 10) pt.X = 10;
            if (pt.Y < 10) pt.Y = 10;
            pt = mainPanel.PointToScreen(pt);
            pt = activeChild.PointToClient(pt);
            return pt;
        }

        private void snapShotToolStripButton_Click(object sender, EventArgs e)
        {
            // Nothing is copied when getPanelImage returns null, which happens when no part of the
            // image bounds lies on the canvas.
            Image img = getPanelImage();
            if (img != null)
            {
                // MonoのクリップボードはBitmapを渡せないので、貼り付けが読むPNGのデータで渡す
                if (Type.GetType("Mono.Runtime") != null)
                {
                    MemoryStream png = new MemoryStream();
                    img.Save(png, ImageFormat.Png);
                    Clipboard.SetDataObject(new DataObject("PNG", png));
                }
                else Clipboard.SetImage(img);
                // The image is disposed once it has been handed to the clipboard. Under Mono the
                // clipboard holds the separate PNG stream instead.
                img.Dispose();
            }
        }

        /// <summary>
        /// Renders the whole canvas into a bitmap, then copies out only the ImageBound rectangle,
        /// clipped to that bitmap. Returns null when nothing is left. Callers own the returned
        /// image and dispose it.
        /// </summary>
        private Image getPanelImage()
        {
            // パネル画像を作る
            Bitmap bmp = null;
            // 選択を解除して全体を描画
            activeChild.ClearSelectedFigure();
            // Clearing the selection first keeps selection handles out of the image.
            activeChild.Invalidate();

            Rectangle rect = activeChild.Bounds;
            // The bitmap is pre-filled with the canvas back colour before DrawToBitmap draws the
            // panel over it.
            Bitmap panelBitmap = new Bitmap(rect.Width, rect.Height);

            SolidBrush sbrush = new SolidBrush(activeChild.BackColor);
            Graphics g = Graphics.FromImage(panelBitmap);
            g.FillRectangle(sbrush, 0, 0, panelBitmap.Width, panelBitmap.Height);
            g.Dispose();
            activeChild.DrawToBitmap(panelBitmap, new Rectangle(0, 0, rect.Width, rect.Height));

            rect = activeChild.ImageBound;

            try
            {
                // Without a license, the crop is further limited in each direction to the smaller
                // of the window size and the canvas size.
                LicenseManager.Validate(typeof(mainForm), oggBroker.mainForm);
            }
            catch (LicenseException)
            {
                rect = new Rectangle(rect.X, rect.Y, Math.Min(Math.Min(this.Width, activeChild.Width), rect.Width), Math.Min(Math.Min(this.Height, activeChild.Height), rect.Height));
            }

            // 画像の大きさがパネルの大きさ以上にならないように調整
            if (rect.Right > panelBitmap.Width)
                rect.Width = panelBitmap.Width - rect.X;
            // Together with the right-edge check above, this keeps the crop from extending past
            // the rendered bitmap.
            if (rect.Bottom > panelBitmap.Height)
                rect.Height = panelBitmap.Height - rect.Y;
            // A negative origin is moved to 0 and the size shrinks to match. For example,
            // (-20,30,100,50) becomes (0,30,80,50). A rectangle entirely off the bitmap ends with
            // zero or negative size and yields null.
            if (rect.X < 0)
            {
                rect.Width = rect.Width + rect.X;
                rect.X = 0;
            }
            if (rect.Y < 0)
            {
                rect.Height = rect.Height + rect.Y;
                rect.Y = 0;
            }

            if (rect.Width > 0 && rect.Height > 0)
            {
                // The crop is drawn onto a new bitmap of its own size, again filled with the back
                // colour first.
                bmp = new Bitmap(rect.Width, rect.Height);
                g = Graphics.FromImage(bmp);
                g.FillRectangle(sbrush, 0, 0, bmp.Width, bmp.Height);

                g.DrawImage(panelBitmap, new Rectangle(0, 0, bmp.Width, bmp.Height), rect, GraphicsUnit.Pixel);
                g.Dispose();
            }
            // The temporary full-canvas bitmap and the brush are released here; only bmp outlives
            // the call.
            panelBitmap.Dispose();
            sbrush.Dispose();
            return bmp;

        }

        /// <summary>
        /// Selects all text in an active rich-text editor, otherwise every figure on the canvas.
        /// </summary>
        private void allSelectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {

                RichTextBox rb = activeChild.getActiveRichTextBox();
                if (rb == null)
                {
                    activeChild.SelectAllFigures();
                }
                else
                {
                    rb.SelectAll();
                }
            }
        }


        #endregion
        #region ファイルメニュー

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAs(ftManager.ActiveTab);
        }


        /// <summary>
        /// Saves the active tab and returns the dialog result, so callers can tell a cancelled Save
        /// As from a completed save.
        /// </summary>
        private DialogResult Save()
        {
            return Save(ftManager.ActiveTab);
        }

        /// <summary>
        /// A tab without a file name goes through the Save As dialog. The dialog is pre-filled with
        /// the tab name in the user's documents folder, or in filepath once a folder has been used
        /// (filepath already ends in a separator). A named tab is saved in place and reports OK.
        /// </summary>
        private DialogResult Save(oggFileTab ftab)
        {
            if (String.IsNullOrEmpty(ftab.Panel.FileName))
            {
                if (String.IsNullOrEmpty(this.filepath))
                {
                    return SaveAs(ftab, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ftab.Name));
                }
                else
                {
                    return SaveAs(ftab, filepath + ftab.Name);
                }

            }
            else
            {
                ftab.Panel.Save();
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Always shows the dialog. An existing file name is offered as the default; otherwise the
        /// same default as in Save is built. This overload discards the dialog result.
        /// </summary>
        private void SaveAs(oggFileTab ftab)
        {
            if (ftab.Panel.FileName == String.Empty)
            {
                if (String.IsNullOrEmpty(this.filepath))
                {
                    this.SaveAs(ftab, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ftab.Name));
                }
                else
                {
                    this.SaveAs(ftab, this.filepath + ftab.Name);
                }
            }
            else
            {
                this.SaveAs(ftab, ftab.Panel.FileName);
            }
        }

        /// <summary>
        /// Saves only when the user confirms, then remembers the chosen folder with a trailing
        /// separator. The result, OK or Cancel, goes back to Save and through it to ClosePanel.
        /// </summary>
        private DialogResult SaveAs(oggFileTab ftab, string filename)
        {
            SaveFileDialog sfdialog = new SaveFileDialog();

            sfdialog.Filter = "SpeechEgg file (*.spg)|*.spg";
            sfdialog.FileName = filename;

            DialogResult ret = sfdialog.ShowDialog(this);

            if (ret == DialogResult.OK)
            {
                ftab.Panel.Save(sfdialog.FileName);
                filepath = Path.GetDirectoryName(sfdialog.FileName) + Path.DirectorySeparatorChar;
            }
            sfdialog.Dispose();

            return ret;
        }

        /// <summary>
        /// Starts in the last used folder when one is known. A confirmed choice is loaded into a
        /// new tab by LoadFile.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Filter = "SpeechEgg file (*.spg)|*.spg";
            if (!String.IsNullOrEmpty(this.filepath))
            {
                ofd.InitialDirectory = filepath;
            }


            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                LoadFile(ofd.FileName);
            }
            ofd.Dispose();
        }

        /// <summary>
        /// Creates a tab named after the file without its extension and loads into activeChild,
        /// which must already point to that new tab. The file's folder becomes the default for
        /// later dialogs.
        /// </summary>
        private void LoadFile(String fname)
        {
            AddNewFile(Path.GetFileNameWithoutExtension(fname));
            activeChild.Load(fname);
            this.filepath = Path.GetDirectoryName(fname) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Undo and redo act on the active rich-text editor when there is one, otherwise on the
        /// canvas's own history.
        /// </summary>
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rb = activeChild.getActiveRichTextBox();
                if (rb == null) activeChild.Undo();
                else rb.Undo();
            }
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rb = activeChild.getActiveRichTextBox();
                if (rb == null) activeChild.Redo();
                else rb.Redo();
            }
        }

        /// <summary>
        /// The dialog's starting font is built from the text toolbar's family, size and style
        /// buttons, and its colour from the last selected text figure. On OK, the colour is applied
        /// before the font.
        /// </summary>
        private void fontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            dlg.AllowVerticalFonts = false;
            dlg.ShowEffects = true;
    
            FontStyle fs = FontStyle.Regular;
            if (boldToolStripButton.Checked) fs |= FontStyle.Bold;
            if (italicToolStripButton.Checked) fs |= FontStyle.Italic;
            if (ulineToolStripButton.Checked) fs |= FontStyle.Underline;

            dlg.Font = new Font(fontFamilyToolStrip.Text, float.Parse(fontSizeToolStrip.Text), fs);
            foreach (oggObject fig in activeChild.SelectedFigures)
            {
                if (fig is oggIHaveText) dlg.Color = ((oggIHaveText)fig).TextColor;
            }
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                activeChild.changeTextColor(dlg.Color);
                activeChild.replaceFont(dlg.Font);
            }
            dlg.Dispose();
        }
        /// <summary>
        /// Closes the active tab, prompting first if it has unsaved changes.
        /// </summary>
        private void closeToolStripButton_Click(object sender, EventArgs e)
        {
            ClosePanel(ftManager.ActiveTab);
        }

        /// <summary>
        /// Asks to save only when the tab has unsaved changes; otherwise the tab is closed
        /// directly. When the last tab is gone, the application exits.
        /// </summary>
        private void ClosePanel(oggFileTab ftab)
        {
            if (ftab.NeedSave)
            {
                DialogResult ret = ShowSaveConfirmDialog(ftab);

                ClosePanel(ftab, ret);
            }
            else
            {
                ClosePanel(ftab, DialogResult.No);
            }
            if (ftManager.Count == 0)
            {
                Application.Exit();
            }
        }


        /// <summary>
        /// ロードしたファイルの編集内容が保存されていなかった場合
        /// </summary>
        /// <param name="ret">YESなら保存　NOなら棄却　CANCELなら何もしない</param>
        private void ClosePanel(oggFileTab ftab, DialogResult res)
        {
            // Yes saves first and closes only if the save completed, so a cancelled Save As leaves
            // the tab open. No discards the changes, and Cancel keeps the tab.
            switch (res)
            {
                case DialogResult.Yes:
                    if (Save(ftab) == DialogResult.OK)
                    {
                        ftManager.Close(ftab);
                    }
                    break;
                case DialogResult.No:
                    ftManager.Close(ftab);
                    break;
                case DialogResult.Cancel:
                    break;
            }
        }

        /// <summary>
        /// The prompt shows the localized confirmation, then " - " and the tab name, with Yes, No
        /// and Cancel buttons.
        /// </summary>
        private DialogResult ShowSaveConfirmDialog(oggFileTab ftab)
        {
            return MessageBox.Show(oggResourceManager.GetString("ConfirmText") + " - " + ftab.Name,
                                            oggResourceManager.GetString("ConfirmTitle"),
                                            MessageBoxButtons.YesNoCancel,
                                            MessageBoxIcon.Warning);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
        #region ウィンドウ終了時の処理

        /// <summary>
        /// Works in two passes so nothing closes until every answer is in. The first pass walks
        /// tabs from last to first, activating and prompting each unsaved one and collecting a file
        /// name for Yes; it stops as soon as an answer or Save dialog is cancelled. The second pass
        /// closes the tabs with the stored answers, and only runs if nothing was cancelled.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            DialogResult[] ret = new DialogResult[ftManager.Count];
            string[] filename = new string[ftManager.Count];
            for (int i = ftManager.Count - 1; i >= 0 && !e.Cancel; i--)
            {
                if (ftManager[i].NeedSave)
                {
                    ftManager.setActivePanel(ftManager[i]);
                    //編集をしているのにそのままプログラムを終了しようとした場合
                    ret[i] = ShowSaveConfirmDialog(ftManager[i]);

                    switch (ret[i])
                    {
                        case DialogResult.Yes:
                            // An untitled tab needs its file name chosen now, because the second
                            // pass saves without showing a dialog. Cancelling this dialog cancels
                            // the whole close.
                            if (String.IsNullOrEmpty(ftManager.ActivePanel.FileName))
                            {
                                SaveFileDialog sfdlg = new SaveFileDialog();

                                sfdlg.Filter = "SpeechEgg file (*.spg)|*.spg";
                                if (String.IsNullOrEmpty(this.filepath))
                                {
                                    sfdlg.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ftManager[i].Name);
                                }
                                else
                                {
                                    sfdlg.FileName = Path.Combine(filepath, ftManager[i].Name);
                                }

                                if (sfdlg.ShowDialog(this) == DialogResult.Cancel)
                                {
                                    ret[i] = DialogResult.Cancel;
                                }
                                else
                                {
                                    filename[i] = sfdlg.FileName;
                                }
                                sfdlg.Dispose();
                            }
                            else
                            {
                                filename[i] = ftManager.ActivePanel.FileName;
                            }
                            break;
                    }

                    if (ret[i] == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // Tabs with nothing to save are recorded as No, so the second pass simply
                    // closes them.
                    ret[i] = DialogResult.No;
                }
            }


            if (e.Cancel == false)
            {
                for (int i = ftManager.Count - 1; i >= 0; i--)
                {
                    // Writing the collected name into the panel lets ClosePanel's Save call write
                    // straight to that file.
                    ftManager[i].Panel.FileName = filename[i];
                    ClosePanel(ftManager[i], ret[i]);
                }
            }
            // Settings are saved whether or not closing was cancelled.
            saveSettings();
            base.OnClosing(e);
        }



        #endregion


        /// <summary>
        /// Each menu item carries its width from the designer (0, 1, 2, 3, 4, 5, 7, 10 or 15), so
        /// one handler serves all of them. Width 0 is the no-line item.
        /// </summary>
        private void LineWidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            oggLineWidthMenuItem item = (oggLineWidthMenuItem)sender;
            activeChild.changeLineWidth(item.LineWidth);
        }

        /// <summary>
        /// Same pattern for dash styles: the Solid, Dash, Dot, DashDot and DashDotDot items each
        /// carry their DashStyle.
        /// </summary>
        private void LineStyleMenuItem_Click(object sender, EventArgs e)
        {
            oggLineStyleMenuItem item = (oggLineStyleMenuItem)sender;
            activeChild.changeLineStyle(item.DashStyle);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pelveRioAboutBox dlg = new pelveRioAboutBox();
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ShowDialog(this);

            dlg.Dispose();
        }

        /// <summary>
        /// Accepts common raster and metafile extensions. If Bitmap cannot read the chosen file, it
        /// throws ArgumentException; an error naming the file is shown and the method returns
        /// without changing filepath.
        /// </summary>
        private void importImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Image File"
                       + "|*.BMP;*.DIB;*.RLE;"
                       + "*.JPG;*.JPEG;*.JPE;*.JFIF;"
                       + "*.GIF;*.EMF;*.WMF;"
                       + "*.TIF;*.TIFF;"
                       + "*.PNG;*.ICO";
            // Monoのダイアログは大文字と小文字を区別するので、小文字の拡張子も並べる
            if (Type.GetType("Mono.Runtime") != null) dlg.Filter += ";" + dlg.Filter.Substring(dlg.Filter.IndexOf('|') + 1).ToLower();

            if (!String.IsNullOrEmpty(filepath))
            {
                dlg.InitialDirectory = filepath;
            }

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                Image img = null;
                try
                {
                    img = new Bitmap(dlg.FileName);
                }
                catch (ArgumentException ex)
                {
                    oggBroker.ShowErrorMessage(oggResourceManager.GetString("FileErrorCaption") + " " + Path.GetFileName(dlg.FileName), ex);
                    dlg.Dispose();
                    return;
                }
                // A loaded image is added centred on the canvas, and its folder becomes the
                // default for later dialogs.
                createImageFigure(img);
                filepath = Path.GetDirectoryName(dlg.FileName) + Path.DirectorySeparatorChar;
            }
            dlg.Dispose();

        }

        /// <summary>
        /// Renders the canvas with getPanelImage before showing the dialog, then picks the encoder
        /// from the chosen file's extension.
        /// </summary>
        private void exportImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.AddExtension = true;
            dlg.Filter = "PNG File(*.png)|*.png|JPEG File(*jpg)|*.jpg|GIF File(*.gif)|*.gif|TIFF File(*.tif)|*.tif|BMP File(*.bmp)|*.bmp";

            if (!String.IsNullOrEmpty(filepath))
            {
                dlg.InitialDirectory = filepath;
            }

            Image img = getPanelImage();

            // 図形がキャンバスの外にあると画像が無いので、書き出さない
            if (img != null && dlg.ShowDialog(this) == DialogResult.OK)
            {
                // PNG is the default. An extension that does not exactly match one of the
                // lower-case cases below keeps it.
                ImageFormat imgFormat = System.Drawing.Imaging.ImageFormat.Png;
                switch (Path.GetExtension(dlg.FileName))
                {
                    case ".png":
                        imgFormat = System.Drawing.Imaging.ImageFormat.Png;
                        break;
                    case ".jpg":
                        imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        break;
                    case ".gif":
                        imgFormat = System.Drawing.Imaging.ImageFormat.Gif;
                        break;
                    case ".tif":
                        imgFormat = System.Drawing.Imaging.ImageFormat.Tiff;
                        break;
                    case ".bmp":
                        imgFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                        break;
                }

                img.Save(dlg.FileName, imgFormat);
                filepath = Path.GetDirectoryName(dlg.FileName) + Path.DirectorySeparatorChar;
            }
            if (img != null) img.Dispose();
            dlg.Dispose();
        }

        /// <summary>
        /// Adds the image as one figure at its own pixel size, centred by getNewPosition. Import
        /// and screen capture both use it.
        /// </summary>
        private void createImageFigure(Image image)
        {
            Point pt = getNewPosition(image.Width, image.Height);

            oggImage o = new oggImage(activeChild, pt, image.Width, image.Height, image);

            oggObject[] t = { o };
            activeChild.AddFigure(t);
        }

        /// <summary>
        /// The opacity items use fifths of 255: this one gives 0.2 * 255 * 4 = 204, the 60, 40 and
        /// 20 percent items give 153, 102 and 51, and the 100 percent item gives 255.
        /// </summary>
        private void a80ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeOpacity((int)Math.Round(0.2 * 0xFF * 4));
            }
        }

        private void a60ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeOpacity((int)Math.Round(0.2 * 0xFF * 3));
            }
        }

        private void a40ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeOpacity((int)Math.Round(0.2 * 0xFF * 2));
            }
        }

        private void a20ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeOpacity((int)Math.Round(0.2 * 0xFF));
            }
        }

        /// <summary>
        /// Starts in-place editing of the selected text figure on the canvas.
        /// </summary>
        private void editTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                activeChild.editText();
            }
        }

        /// <summary>
        /// Goes through the Language property, so choosing the language already active does
        /// nothing.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Language = oggLanguage.Default;
        }


        private void japaneseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Language = oggLanguage.Japanese;
        }

        /// <summary>
        /// The rich-text context menu handlers act only when an editor is active and do nothing
        /// otherwise.
        /// </summary>
        private void selectRTSelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rt = activeChild.getActiveRichTextBox();
                if (rt != null) rt.SelectAll();
            }
        }

        private void cutRTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rt = activeChild.getActiveRichTextBox();
                if (rt != null) rt.Cut();
            }
        }

        private void pasteRTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rt = activeChild.getActiveRichTextBox();
                if (rt != null) rt.Paste();
            }
        }

        private void copyRTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rt = activeChild.getActiveRichTextBox();
                if (rt != null) rt.Copy();
            }
        }

        private void deleteRTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rt = activeChild.getActiveRichTextBox();
                if (rt != null) rt.SelectedText = "";
            }
        }

        private void undoRTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rt = activeChild.getActiveRichTextBox();
                if (rt != null) rt.Undo();
            }
        }

        /// <summary>
        /// Sets each item's enabled state from the editor every time the menu opens: undo when
        /// CanUndo is true; cut, copy and delete when text is selected; and paste when the
        /// clipboard holds text.
        /// </summary>
        private void richTextContextMenuStrip_Opened(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                RichTextBox rt = activeChild.getActiveRichTextBox();
                if (rt != null)
                {
                    undoRTToolStripMenuItem.Enabled = rt.CanUndo;
                    cutRTToolStripMenuItem.Enabled = (rt.SelectionLength > 0);
                    copyRTToolStripMenuItem.Enabled = (rt.SelectionLength > 0);
                    deleteRTToolStripMenuItem.Enabled = (rt.SelectionLength > 0);
                    // Monoは空のクリップボードでnullを返し、他のプログラムが文字を置いた後は例外になるので、文字があるかを聞く
                    if (Type.GetType("Mono.Runtime") != null) pasteRTToolStripMenuItem.Enabled = Clipboard.ContainsText();
                    else pasteRTToolStripMenuItem.Enabled = Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
                }
            }
        }

        /// <summary>
        /// The Edit menu and the figure context menu share these four z-order handlers.
        /// </summary>
        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            activeChild.FigureBringToFront();
        }

        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            activeChild.FigureSendToBack();
        }

        private void bringForwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            activeChild.FigureBringForward();
        }

        private void sendBackwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            activeChild.FigureSendBackward();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintPanel();
        }

        /// <summary>
        /// Printing always goes through the print dialog, whose Document is the shared
        /// printDocument. PrintPage then draws the single page.
        /// </summary>
        private void PrintPanel()
        {
            // Monoのプレビューと印刷ダイアログは印刷コントローラを置き換えたまま残すので、標準に戻す
            if (Type.GetType("Mono.Runtime") != null) printDocument.PrintController = new StandardPrintController();
            if (printDialog.ShowDialog(this) == DialogResult.OK)
            {
                printDocument.Print();
            }
        }

        /// <summary>
        /// The preview shares printDocument and the page-setup dialog. Closing it with OK leads on
        /// to the print dialog.
        /// </summary>
        private void previewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            oggPrintPreviewDialog ppdlg = new oggPrintPreviewDialog();
            ppdlg.StartPosition = FormStartPosition.CenterParent;
            ppdlg.Document = printDocument;
            ppdlg.SetupDialog = pageSetupDialog;
            if (Type.GetType("Mono.Runtime") != null) printDocument.PrintController = new StandardPrintController();
            if (ppdlg.ShowDialog(this) == DialogResult.OK)
            {
                PrintPanel();
            }
            ppdlg.Dispose();
        }

        /// <summary>
        /// Fits the canvas image inside the margin bounds, keeping its aspect ratio, anchored at
        /// the top-left margin corner. Only one page is ever produced.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Image img = getPanelImage();
            Rectangle margin = e.MarginBounds;
            // Monoは横向きの余白の範囲を縦向きの用紙から作って縦横を入れ替えるので、用紙から作り直す（プレビューは縦向きの用紙に描く）
            if (Type.GetType("Mono.Runtime") != null && e.PageSettings.Landscape)
            {
                Margins m = e.PageSettings.Margins;
                PaperSize paper = e.PageSettings.PaperSize;
                margin = printDocument.PrintController.IsPreview
                    ? Rectangle.FromLTRB(m.Left, m.Top, paper.Width - m.Right, paper.Height - m.Bottom)
                    : Rectangle.FromLTRB(m.Left, m.Top, paper.Height - m.Right, paper.Width - m.Bottom);
            }
            if (img != null)
            {
                Rectangle rect = new Rectangle();
                var imageAspect = (float)img.Width / img.Height;
                var marginAspect = (float)margin.Width / margin.Height;
                // Example: a 400 x 200 image (aspect 2.0) in a 600 x 800 margin (aspect 0.75) is
                // relatively wider, so it takes the full 600 width and 300 height. A 200 x 400
                // image (aspect 0.5) would take the full 800 height and 400 width.
                if (imageAspect > marginAspect)
                {
                    rect = new Rectangle(margin.X,
                        margin.Y,
                        margin.Width,
                       (int)Math.Round(margin.Width / imageAspect));
                }
                else
                {
                    rect = new Rectangle(margin.X,
                        margin.Y,
                        (int)Math.Round(margin.Height * imageAspect),
                        margin.Height);
                }

                // The image from getPanelImage is disposed after drawing. With no image, the page
                // stays blank.
                e.Graphics.DrawImage(img, rect);
                img.Dispose();
            }
            e.HasMorePages = false;
        }

        /// <summary>
        /// Page setup changes apply to the shared printDocument used by both print and preview.
        /// </summary>
        private void printSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pageSetupDialog.ShowDialog(this);
        }

        /// <summary>
        /// Besides the designer components, releases the tab manager, the field-created page-setup
        /// dialog and the license object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (ftManager != null)
                {
                    ftManager.Dispose();
                }
                if (pageSetupDialog != null)
                {
                    pageSetupDialog.Dispose();
                }
                if (license != null)
                {
                    license.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void regionCaptureStripButton_Click(object sender, EventArgs e)
        {
            ScreenCapture(oggCaptureType.Region);
        }

        private void windowCaptureToolStripButton_Click(object sender, EventArgs e)
        {
            ScreenCapture(oggCaptureType.Window);
        }

        /// <summary>
        /// Hides the window, processes pending paints and waits 200 ms so the form is off the
        /// screen before the capture form opens. finally restores visibility even if the capture
        /// throws.
        /// </summary>
        private void ScreenCapture(oggCaptureType type)
        {
            // スクリーンをキャプチャして貼り付ける
            Visible = false;
            Refresh();
            Application.DoEvents();
            System.Threading.Thread.Sleep(200);
            try
            {
                oggCaptureScreenForm form = new oggCaptureScreenForm();
                form.CaptureType = type;
                form.ShowDialog(this);
                // A null Image means nothing was captured; otherwise the capture becomes a centred
                // image figure.
                if (form.Image != null)
                {
                    createImageFigure(form.Image);
                }
                form.Dispose();
            }
            finally
            {
                Visible = true;
            }
        }

        /// <summary>
        /// Setting a different value stores it and relocalizes the UI through changeCulture;
        /// setting the same value is ignored.
        /// </summary>
        public oggLanguage Language
        {
            get { return language; }
            set
            {
                if (language != value)
                {
                    language = value;
                    changeCulture(language);

                }
            }
        }

        /// <summary>
        /// Setting the key validates the license immediately. LicenseManager.Validate throws
        /// LicenseException when validation fails, so a bad key surfaces as an exception after the
        /// new key has already been stored.
        /// </summary>
        public string LicenseKey
        {
            get { return _licenseKey; }
            set
            {
                _licenseKey = value;
                license = LicenseManager.Validate(typeof(mainForm), this);
            }
        }

        private void a100ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (activeChild != null)
            {
                activeChild.changeOpacity((int)(0.2 * 0xFF * 5));
            }
        }

        /// <summary>
        /// The help file is expected beside the entry assembly. If it is missing, an error naming
        /// the file is shown instead of opening help.
        /// </summary>
        private void speechEggHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Assembly asm = Assembly.GetEntryAssembly();
            String helpFile = Path.Combine(Path.GetDirectoryName(asm.Location), "SpeechEggHelp.chm");

            if (!File.Exists(helpFile))
            {
                oggBroker.ShowErrorMessage(oggResourceManager.GetString("FileNotFound"), new Exception(Path.GetFileName(helpFile)));
                return;
            }

            Help.ShowHelp(this, helpFile);
        }

        /// <summary>
        /// Toggles from the main menu item's check state even when clicked in the context menu,
        /// then sets both items. For example, an all-fixed selection (checked) is unfixed with
        /// changeFix(false).
        /// </summary>
        private void fixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (activeChild != null)
            {
                bool enable = fixToolStripMenuItem.Checked;
                activeChild.changeFix(!enable);
                fixToolStripMenuItem.Checked = !enable;
                fixFigureToolStripMenuItem.Checked = !enable;
            }
        }

        /// <summary>
        /// After the product key dialog returns OK, the current LicenseKey is written under the
        /// same registry value that loadLicense reads. The layout is then reapplied, which now also
        /// switches open panels to licensed mode.
        /// </summary>
        private void registToolStripMenuItem_Click(object sender, EventArgs e)
        {
            oggProductKeyDialog dlg = new oggProductKeyDialog();
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Ogg\HostKeys");
                key.SetValue(typeof(mainForm).GUID.ToString(), LicenseKey);
                key.Close();
                setLicensedFormType();
            }
            dlg.Dispose();
        }

        private void homePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a fixed web page through the shell's default handler for the address.
            Process.Start("http://vendor-home.example/");
        }

        private void mainForm_Shown(object sender, EventArgs e)
        {
            // 最初のキャンバスはウィンドウの大きさが決まる前に作られるので、表示領域に合わせる
            activeChild.computePanelSize();
            // The trial notice appears once per start, only after the window is visible.
            showTrialDialog();

        }
    }
}
