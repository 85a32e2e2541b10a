/*
 * Shows and edits the page setup of the active document in a settings tab: margins, gutter,
 * drawing color, paper size and orientation, and scaling. LoadSettings reads the document's
 * APageSetup, fills the page setup list through Update, and then refreshes every control from the
 * stored values. Choosing another entry in that list re-initializes the document's page setup as
 * native, custom or a named global one, and the controls are reloaded from it. OnOk writes the
 * controls back with SaveSettings, which checks them first through Validate, and then commits the
 * result under the selected name. OnCancel restores the page setup. Paper sizes are stored in
 * units of 1/72 inch but shown and checked in inches.
 */
namespace Mirilix.Tab {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Mirilix.SDK;
    using Mirilix.SDK.GUI;
    using Mirilix.Utilities;
    using Mirilix.Utilities.Brand;

    /// <summary>
    /// Summary description for WordPageSetupTab.
    /// </summary>
    public class WordPageSetupTab : ATabin {
      #region Declarations

        /// <summary>
        /// Designer-created controls; LoadSettings and the refresh methods set their values and
        /// enabled states at run time.
        /// </summary>
        private Label                 m_labelPageSetup;
        private ComboBox              m_comboBoxPageSetup;
        private GroupBox              m_groupBoxPaperMargins;
        private UnitHandlingUpDown    m_unitHandlingUpDownGutter;
        private UnitHandlingUpDown    m_unitHandlingUpDownRight;
        private UnitHandlingUpDown    m_unitHandlingUpDownLeft;
        private UnitHandlingUpDown    m_unitHandlingUpDownBottom;
        private UnitHandlingUpDown    m_unitHandlingUpDownTop;
        private ComboBox              m_comboBoxGutter;
        private Label                 m_labelGutterPosition;
        private Label                 m_labelGutter;
        private CheckBox              m_checkBoxUseStandardMargins;
        private Label                 m_labelRight;
        private Label                 m_labelLeft;
        private Label                 m_labelBottom;
        private Label                 m_labelTop;
        private GroupBox              m_groupBoxDrawingColor;
        private RadioButton           m_radioButtonBlackAndWhite;
        private RadioButton           m_radioButtonColorGrayScale;
        private RadioButton           m_radioButtonAutomatic;
        private GroupBox              m_groupBoxPaperSize;
        private TextBox               m_textBoxHeight;
        private TextBox               m_textBoxWidth;
        private Label                 m_labelHeightInches;
        private Label                 m_labelWidthInches;
        private RadioButton           m_radioButtonLandscape;
        private RadioButton           m_radioButtonPortrait;
        private Label                 m_labelHeight;
        private Label                 m_labelWidth;
        private ComboBox              m_comboBoxPaperSize;
        private GroupBox              m_groupBoxMiscSettings;
        private RadioButton           m_radioButtonAdjustContent;
        private RadioButton           m_radioButtonScaleToFit;
        /// <summary>
        /// Page setup of the active document, taken in LoadSettings; every Get and Set in this tab
        /// reads or writes it, so LoadSettings must run before any other method that uses it.
        /// </summary>
        private APageSetup            m_pageSetup;
        /// <summary>
        /// Media entries read from the page setup's "Medias" value; the paper size list is rebuilt
        /// from those whose Display flag is set.
        /// </summary>
        private ArrayList             m_medias;

        /// <summary>
        /// Set while code changes the page setup list itself, so the list's SelectedIndexChanged
        /// handler returns at once instead of re-initializing the document's page setup.
        /// </summary>
        private bool                  m_bInternallyUpdating;
        /// <summary>
        /// Whether global page setups can be written for this application; it enables the Manage
        /// button and decides whether global entries are editable.
        /// </summary>
        private bool                  m_bIsGlobalPageSetupWritable;
        private Panel                 m_panelGraphic;
        private PictureBox            m_pictureBoxGraphic;
        private Button                m_buttonManage;
        private System.ComponentModel.Container components = null;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public WordPageSetupTab () {
            InitializeComponent();

            HelpContextID = 23;

            // The flag starts cleared so the first user choice in the page setup list is handled;
            // writable is assumed until Update asks APageSetup.
            m_bInternallyUpdating       =   false;
            m_bIsGlobalPageSetupWritable      =   true;

            // The logo fills the clickable panel whose click handler opens the brand's company
            // URL.
            m_pictureBoxGraphic.Image = BrandManager.LogoLong;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer component container when disposing managed resources, then lets
        /// the base class release the rest.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent () {
            // Resource manager for this type; ApplyResources below takes each control's localized
            // text, size and position from it by the given key.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordPageSetupTab));
            this.m_comboBoxPageSetup = new System.Windows.Forms.ComboBox();
            this.m_labelPageSetup = new System.Windows.Forms.Label();
            this.m_groupBoxPaperMargins = new System.Windows.Forms.GroupBox();
            this.m_unitHandlingUpDownGutter = new UnitHandlingUpDown();
            this.m_unitHandlingUpDownRight = new UnitHandlingUpDown();
            this.m_unitHandlingUpDownLeft = new UnitHandlingUpDown();
            this.m_unitHandlingUpDownBottom = new UnitHandlingUpDown();
            this.m_unitHandlingUpDownTop = new UnitHandlingUpDown();
            this.m_comboBoxGutter = new System.Windows.Forms.ComboBox();
            this.m_labelGutterPosition = new System.Windows.Forms.Label();
            this.m_labelGutter = new System.Windows.Forms.Label();
            this.m_checkBoxUseStandardMargins = new System.Windows.Forms.CheckBox();
            this.m_labelRight = new System.Windows.Forms.Label();
            this.m_labelLeft = new System.Windows.Forms.Label();
            this.m_labelBottom = new System.Windows.Forms.Label();
            this.m_labelTop = new System.Windows.Forms.Label();
            this.m_groupBoxDrawingColor = new System.Windows.Forms.GroupBox();
            this.m_radioButtonBlackAndWhite = new System.Windows.Forms.RadioButton();
            this.m_radioButtonColorGrayScale = new System.Windows.Forms.RadioButton();
            this.m_radioButtonAutomatic = new System.Windows.Forms.RadioButton();
            this.m_groupBoxPaperSize = new System.Windows.Forms.GroupBox();
            this.m_textBoxHeight = new System.Windows.Forms.TextBox();
            this.m_textBoxWidth = new System.Windows.Forms.TextBox();
            this.m_labelHeightInches = new System.Windows.Forms.Label();
            this.m_labelWidthInches = new System.Windows.Forms.Label();
            this.m_radioButtonLandscape = new System.Windows.Forms.RadioButton();
            this.m_radioButtonPortrait = new System.Windows.Forms.RadioButton();
            this.m_labelHeight = new System.Windows.Forms.Label();
            this.m_labelWidth = new System.Windows.Forms.Label();
            this.m_comboBoxPaperSize = new System.Windows.Forms.ComboBox();
            this.m_groupBoxMiscSettings = new System.Windows.Forms.GroupBox();
            this.m_radioButtonAdjustContent = new System.Windows.Forms.RadioButton();
            this.m_radioButtonScaleToFit = new System.Windows.Forms.RadioButton();
            this.m_panelGraphic = new System.Windows.Forms.Panel();
            this.m_pictureBoxGraphic = new System.Windows.Forms.PictureBox();
            this.m_buttonManage = new System.Windows.Forms.Button();
            // Layout is suspended on every container while controls are added and configured, and
            // resumed at the end, so layout runs once rather than after each change.
            this.m_groupBoxPaperMargins.SuspendLayout();
            this.m_groupBoxDrawingColor.SuspendLayout();
            this.m_groupBoxPaperSize.SuspendLayout();
            this.m_groupBoxMiscSettings.SuspendLayout();
            this.m_panelGraphic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxGraphic)).BeginInit();
            this.SuspendLayout();
            // 
            // m_comboBoxPageSetup
            // 
            this.m_comboBoxPageSetup.AccessibleDescription = null;
            this.m_comboBoxPageSetup.AccessibleName = null;
            // Keys passed to ApplyResources drop the "m_" prefix of the field names; they must
            // match the resource entries or the control keeps its defaults.
            resources.ApplyResources(this.m_comboBoxPageSetup, "comboBoxPageSetup");
            this.m_comboBoxPageSetup.BackgroundImage = null;
            this.m_comboBoxPageSetup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPageSetup.Font = null;
            // These three resource items are placeholders only; Update clears the list and refills
            // it with PageSetupListItem objects, which the rest of the code casts to.
            this.m_comboBoxPageSetup.Items.AddRange(new object[] {
            resources.GetString("comboBoxPageSetup.Items"),
            resources.GetString("comboBoxPageSetup.Items1"),
            resources.GetString("comboBoxPageSetup.Items2")});
            this.m_comboBoxPageSetup.Name = "comboBoxPageSetup";
            // Wired to the (sender, e) overload, which re-initializes the document's page setup
            // unless the internal-update flag is set.
            this.m_comboBoxPageSetup.SelectedIndexChanged += new System.EventHandler(this.m_comboBoxPageSetup_SelectedIndexChanged);
            // 
            // m_labelPageSetup
            // 
            this.m_labelPageSetup.AccessibleDescription = null;
            this.m_labelPageSetup.AccessibleName = null;
            resources.ApplyResources(this.m_labelPageSetup, "labelPageSetup");
            this.m_labelPageSetup.Font = null;
            this.m_labelPageSetup.Name = "labelPageSetup";
            // 
            // m_groupBoxPaperMargins
            // 
            this.m_groupBoxPaperMargins.AccessibleDescription = null;
            this.m_groupBoxPaperMargins.AccessibleName = null;
            resources.ApplyResources(this.m_groupBoxPaperMargins, "groupBoxPaperMargins");
            this.m_groupBoxPaperMargins.BackgroundImage = null;
            this.m_groupBoxPaperMargins.Controls.Add(this.m_unitHandlingUpDownGutter);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_unitHandlingUpDownRight);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_unitHandlingUpDownLeft);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_unitHandlingUpDownBottom);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_unitHandlingUpDownTop);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_comboBoxGutter);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_labelGutterPosition);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_labelGutter);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_checkBoxUseStandardMargins);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_labelRight);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_labelLeft);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_labelBottom);
            this.m_groupBoxPaperMargins.Controls.Add(this.m_labelTop);
            this.m_groupBoxPaperMargins.Font = null;
            this.m_groupBoxPaperMargins.Name = "groupBoxPaperMargins";
            this.m_groupBoxPaperMargins.TabStop = false;
            // 
            // m_unitHandlingUpDownGutter
            // 
            this.m_unitHandlingUpDownGutter.AccessibleDescription = null;
            this.m_unitHandlingUpDownGutter.AccessibleName = null;
            resources.ApplyResources(this.m_unitHandlingUpDownGutter, "unitHandlingUpDownGutter");
            this.m_unitHandlingUpDownGutter.Font = null;
            this.m_unitHandlingUpDownGutter.InternalValue = 0;
            this.m_unitHandlingUpDownGutter.Name = "unitHandlingUpDownGutter";
            // Inches is only the designer default; LoadSettings replaces the unit of all five
            // margin fields with the page setup's native unit.
            this.m_unitHandlingUpDownGutter.Unit = UnitHandlingUpDown.UnitHandlingEnum.Inches;
            // Each margin field's Enter handler selects its whole text so a typed value replaces
            // the old one.
            this.m_unitHandlingUpDownGutter.Enter += new System.EventHandler(this.m_unitHandlingUpDownGutter_Enter);
            // 
            // m_unitHandlingUpDownRight
            // 
            this.m_unitHandlingUpDownRight.AccessibleDescription = null;
            this.m_unitHandlingUpDownRight.AccessibleName = null;
            resources.ApplyResources(this.m_unitHandlingUpDownRight, "unitHandlingUpDownRight");
            this.m_unitHandlingUpDownRight.Font = null;
            this.m_unitHandlingUpDownRight.InternalValue = 0;
            this.m_unitHandlingUpDownRight.Name = "unitHandlingUpDownRight";
            this.m_unitHandlingUpDownRight.Unit = UnitHandlingUpDown.UnitHandlingEnum.Inches;
            this.m_unitHandlingUpDownRight.Enter += new System.EventHandler(this.m_unitHandlingUpDownRight_Enter);
            // 
            // m_unitHandlingUpDownLeft
            // 
            this.m_unitHandlingUpDownLeft.AccessibleDescription = null;
            this.m_unitHandlingUpDownLeft.AccessibleName = null;
            resources.ApplyResources(this.m_unitHandlingUpDownLeft, "unitHandlingUpDownLeft");
            this.m_unitHandlingUpDownLeft.Font = null;
            this.m_unitHandlingUpDownLeft.InternalValue = 0;
            this.m_unitHandlingUpDownLeft.Name = "unitHandlingUpDownLeft";
            this.m_unitHandlingUpDownLeft.Unit = UnitHandlingUpDown.UnitHandlingEnum.Inches;
            this.m_unitHandlingUpDownLeft.Enter += new System.EventHandler(this.m_unitHandlingUpDownLeft_Enter);
            // 
            // m_unitHandlingUpDownBottom
            // 
            this.m_unitHandlingUpDownBottom.AccessibleDescription = null;
            this.m_unitHandlingUpDownBottom.AccessibleName = null;
            resources.ApplyResources(this.m_unitHandlingUpDownBottom, "unitHandlingUpDownBottom");
            this.m_unitHandlingUpDownBottom.Font = null;
            this.m_unitHandlingUpDownBottom.InternalValue = 0;
            this.m_unitHandlingUpDownBottom.Name = "unitHandlingUpDownBottom";
            this.m_unitHandlingUpDownBottom.Unit = UnitHandlingUpDown.UnitHandlingEnum.Inches;
            this.m_unitHandlingUpDownBottom.Enter += new System.EventHandler(this.m_unitHandlingUpDownBottom_Enter);
            // 
            // m_unitHandlingUpDownTop
            // 
            this.m_unitHandlingUpDownTop.AccessibleDescription = null;
            this.m_unitHandlingUpDownTop.AccessibleName = null;
            resources.ApplyResources(this.m_unitHandlingUpDownTop, "unitHandlingUpDownTop");
            this.m_unitHandlingUpDownTop.Font = null;
            this.m_unitHandlingUpDownTop.InternalValue = 0;
            this.m_unitHandlingUpDownTop.Name = "unitHandlingUpDownTop";
            this.m_unitHandlingUpDownTop.Unit = UnitHandlingUpDown.UnitHandlingEnum.Inches;
            this.m_unitHandlingUpDownTop.Enter += new System.EventHandler(this.m_unitHandlingUpDownTop_Enter);
            // 
            // m_comboBoxGutter
            // 
            this.m_comboBoxGutter.AccessibleDescription = null;
            this.m_comboBoxGutter.AccessibleName = null;
            resources.ApplyResources(this.m_comboBoxGutter, "comboBoxGutter");
            this.m_comboBoxGutter.BackgroundImage = null;
            this.m_comboBoxGutter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxGutter.Font = null;
            // The order of these three items matters: index 0, 1 and 2 stand for "Left", "Right"
            // and "Top" both when loading and when saving the gutter position.
            this.m_comboBoxGutter.Items.AddRange(new object[] {
            resources.GetString("comboBoxGutter.Items"),
            resources.GetString("comboBoxGutter.Items1"),
            resources.GetString("comboBoxGutter.Items2")});
            this.m_comboBoxGutter.Name = "comboBoxGutter";
            // 
            // m_labelGutterPosition
            // 
            this.m_labelGutterPosition.AccessibleDescription = null;
            this.m_labelGutterPosition.AccessibleName = null;
            resources.ApplyResources(this.m_labelGutterPosition, "labelGutterPosition");
            this.m_labelGutterPosition.Font = null;
            this.m_labelGutterPosition.Name = "labelGutterPosition";
            // 
            // m_labelGutter
            // 
            this.m_labelGutter.AccessibleDescription = null;
            this.m_labelGutter.AccessibleName = null;
            resources.ApplyResources(this.m_labelGutter, "labelGutter");
            this.m_labelGutter.Font = null;
            this.m_labelGutter.Name = "labelGutter";
            // 
            // m_checkBoxUseStandardMargins
            // 
            this.m_checkBoxUseStandardMargins.AccessibleDescription = null;
            this.m_checkBoxUseStandardMargins.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxUseStandardMargins, "checkBoxUseStandardMargins");
            this.m_checkBoxUseStandardMargins.BackgroundImage = null;
            this.m_checkBoxUseStandardMargins.Font = null;
            this.m_checkBoxUseStandardMargins.Name = "checkBoxUseStandardMargins";
            // Toggling the check box only re-runs UpdateMargins through the (sender, e) overload,
            // not the full enabling pass.
            this.m_checkBoxUseStandardMargins.CheckedChanged += new System.EventHandler(this.m_checkBoxUseStandardMargins_CheckedChanged);
            // 
            // m_labelRight
            // 
            this.m_labelRight.AccessibleDescription = null;
            this.m_labelRight.AccessibleName = null;
            resources.ApplyResources(this.m_labelRight, "labelRight");
            this.m_labelRight.Font = null;
            this.m_labelRight.Name = "labelRight";
            // 
            // m_labelLeft
            // 
            this.m_labelLeft.AccessibleDescription = null;
            this.m_labelLeft.AccessibleName = null;
            resources.ApplyResources(this.m_labelLeft, "labelLeft");
            this.m_labelLeft.Font = null;
            this.m_labelLeft.Name = "labelLeft";
            // 
            // m_labelBottom
            // 
            this.m_labelBottom.AccessibleDescription = null;
            this.m_labelBottom.AccessibleName = null;
            resources.ApplyResources(this.m_labelBottom, "labelBottom");
            this.m_labelBottom.Font = null;
            this.m_labelBottom.Name = "labelBottom";
            // 
            // m_labelTop
            // 
            this.m_labelTop.AccessibleDescription = null;
            this.m_labelTop.AccessibleName = null;
            resources.ApplyResources(this.m_labelTop, "labelTop");
            this.m_labelTop.Font = null;
            this.m_labelTop.Name = "labelTop";
            // 
            // m_groupBoxDrawingColor
            // 
            this.m_groupBoxDrawingColor.AccessibleDescription = null;
            this.m_groupBoxDrawingColor.AccessibleName = null;
            resources.ApplyResources(this.m_groupBoxDrawingColor, "groupBoxDrawingColor");
            this.m_groupBoxDrawingColor.BackgroundImage = null;
            this.m_groupBoxDrawingColor.Controls.Add(this.m_radioButtonBlackAndWhite);
            this.m_groupBoxDrawingColor.Controls.Add(this.m_radioButtonColorGrayScale);
            this.m_groupBoxDrawingColor.Controls.Add(this.m_radioButtonAutomatic);
            this.m_groupBoxDrawingColor.Font = null;
            this.m_groupBoxDrawingColor.Name = "groupBoxDrawingColor";
            this.m_groupBoxDrawingColor.TabStop = false;
            // 
            // m_radioButtonBlackAndWhite
            // 
            this.m_radioButtonBlackAndWhite.AccessibleDescription = null;
            this.m_radioButtonBlackAndWhite.AccessibleName = null;
            resources.ApplyResources(this.m_radioButtonBlackAndWhite, "radioButtonBlackAndWhite");
            this.m_radioButtonBlackAndWhite.BackgroundImage = null;
            this.m_radioButtonBlackAndWhite.Font = null;
            this.m_radioButtonBlackAndWhite.Name = "radioButtonBlackAndWhite";
            // 
            // m_radioButtonColorGrayScale
            // 
            this.m_radioButtonColorGrayScale.AccessibleDescription = null;
            this.m_radioButtonColorGrayScale.AccessibleName = null;
            resources.ApplyResources(this.m_radioButtonColorGrayScale, "radioButtonColorGrayScale");
            this.m_radioButtonColorGrayScale.BackgroundImage = null;
            this.m_radioButtonColorGrayScale.Font = null;
            this.m_radioButtonColorGrayScale.Name = "radioButtonColorGrayScale";
            // 
            // m_radioButtonAutomatic
            // 
            this.m_radioButtonAutomatic.AccessibleDescription = null;
            this.m_radioButtonAutomatic.AccessibleName = null;
            resources.ApplyResources(this.m_radioButtonAutomatic, "radioButtonAutomatic");
            this.m_radioButtonAutomatic.BackgroundImage = null;
            this.m_radioButtonAutomatic.Font = null;
            this.m_radioButtonAutomatic.Name = "radioButtonAutomatic";
            // 
            // m_groupBoxPaperSize
            // 
            this.m_groupBoxPaperSize.AccessibleDescription = null;
            this.m_groupBoxPaperSize.AccessibleName = null;
            resources.ApplyResources(this.m_groupBoxPaperSize, "groupBoxPaperSize");
            this.m_groupBoxPaperSize.BackgroundImage = null;
            this.m_groupBoxPaperSize.Controls.Add(this.m_textBoxHeight);
            this.m_groupBoxPaperSize.Controls.Add(this.m_textBoxWidth);
            this.m_groupBoxPaperSize.Controls.Add(this.m_labelHeightInches);
            this.m_groupBoxPaperSize.Controls.Add(this.m_labelWidthInches);
            this.m_groupBoxPaperSize.Controls.Add(this.m_radioButtonLandscape);
            this.m_groupBoxPaperSize.Controls.Add(this.m_radioButtonPortrait);
            this.m_groupBoxPaperSize.Controls.Add(this.m_labelHeight);
            this.m_groupBoxPaperSize.Controls.Add(this.m_labelWidth);
            this.m_groupBoxPaperSize.Controls.Add(this.m_comboBoxPaperSize);
            this.m_groupBoxPaperSize.Font = null;
            this.m_groupBoxPaperSize.Name = "groupBoxPaperSize";
            this.m_groupBoxPaperSize.TabStop = false;
            // 
            // m_textBoxHeight
            // 
            this.m_textBoxHeight.AccessibleDescription = null;
            this.m_textBoxHeight.AccessibleName = null;
            resources.ApplyResources(this.m_textBoxHeight, "textBoxHeight");
            this.m_textBoxHeight.BackgroundImage = null;
            this.m_textBoxHeight.Font = null;
            this.m_textBoxHeight.Name = "textBoxHeight";
            // Both size text boxes share one KeyPress handler that formats the text when Return is
            // pressed.
            this.m_textBoxHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_numericTextBoxOnly_KeyPress);
            // 
            // m_textBoxWidth
            // 
            this.m_textBoxWidth.AccessibleDescription = null;
            this.m_textBoxWidth.AccessibleName = null;
            resources.ApplyResources(this.m_textBoxWidth, "textBoxWidth");
            this.m_textBoxWidth.BackgroundImage = null;
            this.m_textBoxWidth.Font = null;
            this.m_textBoxWidth.Name = "textBoxWidth";
            this.m_textBoxWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_numericTextBoxOnly_KeyPress);
            // 
            // m_labelHeightInches
            // 
            this.m_labelHeightInches.AccessibleDescription = null;
            this.m_labelHeightInches.AccessibleName = null;
            resources.ApplyResources(this.m_labelHeightInches, "labelHeightInches");
            this.m_labelHeightInches.Font = null;
            this.m_labelHeightInches.Name = "labelHeightInches";
            // 
            // m_labelWidthInches
            // 
            this.m_labelWidthInches.AccessibleDescription = null;
            this.m_labelWidthInches.AccessibleName = null;
            resources.ApplyResources(this.m_labelWidthInches, "labelWidthInches");
            this.m_labelWidthInches.Font = null;
            this.m_labelWidthInches.Name = "labelWidthInches";
            // 
            // m_radioButtonLandscape
            // 
            this.m_radioButtonLandscape.AccessibleDescription = null;
            this.m_radioButtonLandscape.AccessibleName = null;
            resources.ApplyResources(this.m_radioButtonLandscape, "radioButtonLandscape");
            this.m_radioButtonLandscape.BackgroundImage = null;
            this.m_radioButtonLandscape.Font = null;
            this.m_radioButtonLandscape.Name = "radioButtonLandscape";
            // 
            // m_radioButtonPortrait
            // 
            this.m_radioButtonPortrait.AccessibleDescription = null;
            this.m_radioButtonPortrait.AccessibleName = null;
            resources.ApplyResources(this.m_radioButtonPortrait, "radioButtonPortrait");
            this.m_radioButtonPortrait.BackgroundImage = null;
            this.m_radioButtonPortrait.Font = null;
            this.m_radioButtonPortrait.Name = "radioButtonPortrait";
            // 
            // m_labelHeight
            // 
            this.m_labelHeight.AccessibleDescription = null;
            this.m_labelHeight.AccessibleName = null;
            resources.ApplyResources(this.m_labelHeight, "labelHeight");
            this.m_labelHeight.Font = null;
            this.m_labelHeight.Name = "labelHeight";
            // 
            // m_labelWidth
            // 
            this.m_labelWidth.AccessibleDescription = null;
            this.m_labelWidth.AccessibleName = null;
            resources.ApplyResources(this.m_labelWidth, "labelWidth");
            this.m_labelWidth.Font = null;
            this.m_labelWidth.Name = "labelWidth";
            // 
            // m_comboBoxPaperSize
            // 
            this.m_comboBoxPaperSize.AccessibleDescription = null;
            this.m_comboBoxPaperSize.AccessibleName = null;
            resources.ApplyResources(this.m_comboBoxPaperSize, "comboBoxPaperSize");
            this.m_comboBoxPaperSize.BackgroundImage = null;
            // No items are added here; the paper size list is built at run time as "Default",
            // "Custom" and then the displayable media, and code relies on those first two
            // positions.
            this.m_comboBoxPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPaperSize.Font = null;
            this.m_comboBoxPaperSize.Name = "comboBoxPaperSize";
            // Every programmatic change of SelectedIndex also raises this event, so setting the
            // index from code runs the paper size enabling logic too.
            this.m_comboBoxPaperSize.SelectedIndexChanged += new System.EventHandler(this.m_comboBoxPaperSize_SelectedIndexChanged);
            // 
            // m_groupBoxMiscSettings
            // 
            this.m_groupBoxMiscSettings.AccessibleDescription = null;
            this.m_groupBoxMiscSettings.AccessibleName = null;
            resources.ApplyResources(this.m_groupBoxMiscSettings, "groupBoxMiscSettings");
            this.m_groupBoxMiscSettings.BackgroundImage = null;
            this.m_groupBoxMiscSettings.Controls.Add(this.m_radioButtonAdjustContent);
            this.m_groupBoxMiscSettings.Controls.Add(this.m_radioButtonScaleToFit);
            this.m_groupBoxMiscSettings.Font = null;
            this.m_groupBoxMiscSettings.Name = "groupBoxMiscSettings";
            this.m_groupBoxMiscSettings.TabStop = false;
            // 
            // m_radioButtonAdjustContent
            // 
            this.m_radioButtonAdjustContent.AccessibleDescription = null;
            this.m_radioButtonAdjustContent.AccessibleName = null;
            resources.ApplyResources(this.m_radioButtonAdjustContent, "radioButtonAdjustContent");
            this.m_radioButtonAdjustContent.BackgroundImage = null;
            this.m_radioButtonAdjustContent.Font = null;
            this.m_radioButtonAdjustContent.Name = "radioButtonAdjustContent";
            // 
            // m_radioButtonScaleToFit
            // 
            this.m_radioButtonScaleToFit.AccessibleDescription = null;
            this.m_radioButtonScaleToFit.AccessibleName = null;
            resources.ApplyResources(this.m_radioButtonScaleToFit, "radioButtonScaleToFit");
            this.m_radioButtonScaleToFit.BackgroundImage = null;
            this.m_radioButtonScaleToFit.Font = null;
            this.m_radioButtonScaleToFit.Name = "radioButtonScaleToFit";
            // 
            // m_panelGraphic
            // 
            this.m_panelGraphic.AccessibleDescription = null;
            this.m_panelGraphic.AccessibleName = null;
            resources.ApplyResources(this.m_panelGraphic, "panelGraphic");
            // White background and hand cursor mark the logo panel as a link; its Click handler
            // starts the company URL.
            this.m_panelGraphic.BackColor = System.Drawing.Color.White;
            this.m_panelGraphic.BackgroundImage = null;
            this.m_panelGraphic.Controls.Add(this.m_pictureBoxGraphic);
            this.m_panelGraphic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_panelGraphic.Font = null;
            this.m_panelGraphic.Name = "panelGraphic";
            this.m_panelGraphic.Click += new System.EventHandler(this.m_panelGraphic_Click);
            // 
            // m_pictureBoxGraphic
            // 
            this.m_pictureBoxGraphic.AccessibleDescription = null;
            this.m_pictureBoxGraphic.AccessibleName = null;
            resources.ApplyResources(this.m_pictureBoxGraphic, "pictureBoxGraphic");
            this.m_pictureBoxGraphic.BackgroundImage = null;
            this.m_pictureBoxGraphic.Font = null;
            this.m_pictureBoxGraphic.ImageLocation = null;
            this.m_pictureBoxGraphic.Name = "pictureBoxGraphic";
            this.m_pictureBoxGraphic.TabStop = false;
            // 
            // m_buttonManage
            // 
            this.m_buttonManage.AccessibleDescription = null;
            this.m_buttonManage.AccessibleName = null;
            resources.ApplyResources(this.m_buttonManage, "buttonManage");
            this.m_buttonManage.BackgroundImage = null;
            this.m_buttonManage.Font = null;
            this.m_buttonManage.Name = "buttonManage";
            // The Manage button opens the page setup management dialog and then rebuilds the page
            // setup list.
            this.m_buttonManage.Click += new System.EventHandler(this.m_buttonManage_Click);
            // 
            // WordPageSetupTab
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.m_buttonManage);
            this.Controls.Add(this.m_panelGraphic);
            this.Controls.Add(this.m_groupBoxMiscSettings);
            this.Controls.Add(this.m_groupBoxPaperSize);
            this.Controls.Add(this.m_groupBoxDrawingColor);
            this.Controls.Add(this.m_groupBoxPaperMargins);
            this.Controls.Add(this.m_labelPageSetup);
            this.Controls.Add(this.m_comboBoxPageSetup);
            this.Name = "WordPageSetupTab";
            // Layout is resumed without an immediate pass on most containers; the paper size group
            // and graphic panel get an explicit PerformLayout.
            this.m_groupBoxPaperMargins.ResumeLayout(false);
            this.m_groupBoxDrawingColor.ResumeLayout(false);
            this.m_groupBoxPaperSize.ResumeLayout(false);
            this.m_groupBoxPaperSize.PerformLayout();
            this.m_groupBoxMiscSettings.ResumeLayout(false);
            this.m_panelGraphic.ResumeLayout(false);
            this.m_panelGraphic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxGraphic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

      #region Public Methods

        /// <summary>
        /// Load settings from the document page setup then update the UI
        /// </summary>
        public override void LoadSettings () {
            // m_pageSetup must be set before Update, because Update reads its native page setup
            // name and loads the global page setups into it.
            m_pageSetup = m_oPlugin.GetActiveDoc().PageSetup;

            // The cast assumes "Medias" holds an ArrayList of Media objects; the paper size
            // refresh iterates it and casts each entry.
            m_medias = (ArrayList)m_pageSetup.Get("Medias");

            // Rebuilds the page setup list so the index lookup below sees native, custom and all
            // current global entries.
            Update();

            // The stored integer is cast straight to the unit enumeration, so "NativeUnit" must
            // hold a value that the enumeration defines.
            UnitHandlingUpDown.UnitHandlingEnum unitType = (UnitHandlingUpDown.UnitHandlingEnum)m_pageSetup.GetInt("NativeUnit");
            m_unitHandlingUpDownTop.Unit    = unitType;
            m_unitHandlingUpDownBottom.Unit = unitType;
            m_unitHandlingUpDownLeft.Unit   = unitType;
            m_unitHandlingUpDownRight.Unit  = unitType;
            m_unitHandlingUpDownGutter.Unit = unitType;

            // Setting SelectedIndex below raises SelectedIndexChanged; the flag stops the handler
            // from re-initializing the document's page setup while only the stored choice is being
            // shown.
            m_bInternallyUpdating = true;
            int iUsePageSetup = m_pageSetup.GetInt("UsePageSetup");
            switch(iUsePageSetup) {
                // Values 0 and 1 map directly to the native and custom entries at list positions 0
                // and 1; any value other than 0, 1 or 2 leaves the selection untouched.
                case 0:	        m_comboBoxPageSetup.SelectedIndex = 0;	        break;
                case 1:	        m_comboBoxPageSetup.SelectedIndex = 1;	        break;
                case 2: {
                    bool bItemFound = false;
                    string strGlobalName = m_pageSetup.GetString("GlobalPageSetupSelected");
                    // Global entries start at position 2, so the search skips native and custom;
                    // for example a stored name matching the third global entry selects index 4.
                    for(int i = 2 ; i < m_comboBoxPageSetup.Items.Count ; i++) {
                        if(((PageSetupListItem)m_comboBoxPageSetup.Items[i]).Name == strGlobalName) {
                            m_comboBoxPageSetup.SelectedIndex = i;
                            bItemFound = true;
                            break;
                        }
                    }

                    //if the previously selected item was deleted, select native
                    if(!bItemFound) {
                        m_comboBoxPageSetup.SelectedIndex = 0;
                    }
                    break;
                }
            }
            // The flag is cleared before the refresh so later user choices in the list are handled
            // normally.
            m_bInternallyUpdating = false;

            // Fills every control from the page setup values once, because the event-driven
            // refresh was suppressed above.
            m_comboBoxPageSetup_SelectedIndexChanged();
        }

        /// <summary>
        /// Update the potential page setup selections
        /// </summary>
        private void Update () {
            // Any exception from the page setup API is swallowed, so the list can be left partly
            // filled, for example with only the native and custom entries.
            try {
                m_bIsGlobalPageSetupWritable    = APageSetup.IsGlobalWritable(m_oPlugin.GlobalConversionSettings.AppName);
                m_buttonManage.Enabled          = m_bIsGlobalPageSetupWritable;

                // Clearing removes both the designer placeholders and any entries from an earlier
                // call, so Update can be called again after the management dialog closes.
                m_comboBoxPageSetup.Items.Clear();

                string strNativePageSetupName = m_pageSetup.NativePageSetupName;
                // Positions 0 and 1 are fixed as native and custom; selection switches and index
                // checks throughout the tab depend on this order.
                m_comboBoxPageSetup.Items.Add(new PageSetupListItem(pbPageSetupTypeEnu.pbNative,  strNativePageSetupName, -1, false));
                m_comboBoxPageSetup.Items.Add(new PageSetupListItem(pbPageSetupTypeEnu.pbCustom,  "Custom",       -1, false));

                //the active document may not have knowledge of the most recently added pages so this ensures up-to-date list
                m_pageSetup.LoadGlobalPageSetups(m_oPlugin.GetActiveDoc());
                string[] strGlobals = m_pageSetup.GlobalPageSetupNames;

                // Each global entry gets its position in the global name array, and the inverse of
                // the writable flag is passed as the last argument.
                for(int i = 0 ; i < strGlobals.Length ; i++)
                    m_comboBoxPageSetup.Items.Add(new PageSetupListItem(pbPageSetupTypeEnu.pbGlobal, strGlobals[i],  i, !m_bIsGlobalPageSetupWritable));
            } catch (Exception) { }
        }

        #endregion

      #region Control Events

        /// <summary>
        /// Update UI when page setup tyep changes
        /// </summary>
        private void m_comboBoxPageSetup_SelectedIndexChanged () {
            //paper margins
            m_checkBoxUseStandardMargins.Checked= m_pageSetup.GetBool("UseStandardMargins");
            // Margin values are read as stored, without unit conversion here; the fields' Unit was
            // set from "NativeUnit" in LoadSettings.
            m_unitHandlingUpDownTop.InternalValue = m_pageSetup.GetDouble("PaperMarginTop");
            m_unitHandlingUpDownBottom.InternalValue = m_pageSetup.GetDouble("PaperMarginBottom");
            m_unitHandlingUpDownLeft.InternalValue = m_pageSetup.GetDouble("PaperMarginLeft");
            m_unitHandlingUpDownRight.InternalValue = m_pageSetup.GetDouble("PaperMarginRight");
            m_unitHandlingUpDownGutter.InternalValue = m_pageSetup.GetDouble("PaperGutter");

            // The value is read under the key "PaterGutterPosition", the same key SaveSettings
            // writes, so both sides must stay in step.
            string strGutterPosition = m_pageSetup.GetString("PaterGutterPosition");
            // An unknown or empty position matches no case and leaves the gutter list's selection
            // as it was.
            switch(strGutterPosition) {
                case "Left":	m_comboBoxGutter.SelectedIndex = 0;	break;
                case "Right":	m_comboBoxGutter.SelectedIndex = 1;	break;
                case "Top":		m_comboBoxGutter.SelectedIndex = 2;	break;
            }

            //Drawing color
            int iDrawingColor = m_pageSetup.GetInt("DrawingColor");
            // Values 1, 2 and 3 select automatic, color/gray scale and black and white; any other
            // value falls back to automatic.
            switch(iDrawingColor) {
                case 1:	    m_radioButtonAutomatic.Checked = true;	       break;
                case 2:	    m_radioButtonColorGrayScale.Checked = true;	   break;
                case 3:	    m_radioButtonBlackAndWhite.Checked = true;	   break;
                default:	m_radioButtonAutomatic.Checked = true;	       break;
            }

            //Page Size
            m_comboBoxPaperSize.Items.Clear();

            // "Default" and "Custom" take positions 0 and 1, so media entries start at position 2,
            // matching the search below and the paper size type mapping in Validate and
            // SaveSettings.
            m_comboBoxPaperSize.Items.Add("Default");
            m_comboBoxPaperSize.Items.Add("Custom");

            //See if this document has cached page setups
            foreach(Media media in m_medias) {
                // Media with Display cleared stay in m_medias but are not offered; a stored media
                // name that refers to one of them is not found below.
                if(media.Display)
                    m_comboBoxPaperSize.Items.Add(media);
            }

            // Stored plot size types are 0 for default, 1 for a named media and 2 for custom,
            // while the list positions are 0 for Default, 1 for Custom and 2 or more for media.
            int iPageSizeType = m_pageSetup.GetInt("PlotSizeType");
            switch(iPageSizeType) {
                case 0: m_comboBoxPaperSize.SelectedIndex = 0;	break;
                // Setting SelectedIndex raises the paper size handler, which sets orientation and
                // size text from the media; the orientation is then applied again here from
                // "PageOrientation", 1 meaning landscape.
                case 1:
                    string strMediaName = m_pageSetup.GetString("MediaName");
                    // If no displayed media has the stored name, nothing is selected here and the
                    // null check below falls back to Default.
                    for(int i = 2 ; i < m_comboBoxPaperSize.Items.Count ; i++) {
                        if(strMediaName == ((Media)m_comboBoxPaperSize.Items[i]).MediaName) {
                            m_comboBoxPaperSize.SelectedIndex = i;
                            break;
                        }
                    }

                    int iOrientation = m_pageSetup.GetInt("PageOrientation");
                    if(iOrientation == 1)   m_radioButtonLandscape.Checked = true;
                    else                    m_radioButtonPortrait.Checked = true;
                    break;
                // Stored width and height are in 1/72 inch and shown in inches, for example 612
                // becomes 8.5 and 792 becomes 11.
                case 2:
                    m_comboBoxPaperSize.SelectedIndex = 1;
                    // OnTextFormat is given each text box after its text is set so the plugin can
                    // format the number it holds.
                    m_textBoxWidth.Text = (m_pageSetup.GetDouble("PaperWidth")/72).ToString();
                    m_oPlugin.OnTextFormat(m_textBoxWidth);

                    m_textBoxHeight.Text = (m_pageSetup.GetDouble("PaperHeight")/72).ToString();
                    m_oPlugin.OnTextFormat(m_textBoxHeight);
                    break;
            }

            // Catches a stored type outside 0 to 2 and a media name that was not found, so the
            // paper size list never stays without a selection.
            if(m_comboBoxPaperSize.SelectedItem == null)
                m_comboBoxPaperSize.SelectedItem = m_comboBoxPaperSize.Items[0];

            //Misc settings
            int iMiscSetting = m_pageSetup.GetInt("PaperScaleType");
            // Value 0 selects scale to fit and 1 selects adjust content; any other value leaves
            // both radio buttons as they were.
            switch(iMiscSetting) {
                case 0: m_radioButtonScaleToFit.Checked = true;		break;
                case 1: m_radioButtonAdjustContent.Checked = true;	break;
            }

            // Runs the enabling pass last, after all values are in place, so it can disable or
            // re-enable the controls that were just filled.
            m_checkBoxUseStandardMargins_CheckedChanged();
        }

        /// <summary>
        /// Ghost the UI where needed based on the selected page setup options
        /// </summary>
        private void m_checkBoxUseStandardMargins_CheckedChanged () {
            // Exceptions in the enabling pass are swallowed, so a failure can leave controls half
            // enabled.
            try {
                bool bEnable = false;
                // Native (index 0) is shown read-only, custom (index 1) is editable, and global
                // entries are editable only when global page setups are writable.
                switch(m_comboBoxPageSetup.SelectedIndex) {
                    case 0:	    bEnable = false;	            break;
                    case 1:	    bEnable = true;	                break;
                    default:	bEnable = m_bIsGlobalPageSetupWritable;	break;
                }
                               
                // Only the tab's direct children are switched; controls inside a disabled group
                // box appear disabled through their parent while keeping their own Enabled flag.
                foreach(Control control in Controls)
                    control.Enabled = bEnable;

                // The page setup list and the logo panel stay usable in every mode so the user can
                // still switch setups or open the link; Manage follows writability alone.
                m_comboBoxPageSetup.Enabled = true;
                m_panelGraphic.Enabled      = true;
                m_buttonManage.Enabled      = m_bIsGlobalPageSetupWritable;

                // When editing is off, the per-field states below are skipped, since the disabled
                // groups already block their fields.
                if(!bEnable)
                    return;

                // Re-applies the per-field states that the blanket enable loop overrode: the
                // margin fields follow the standard-margins check box and the size fields follow
                // the paper size choice.
                UpdateMargins();
                m_comboBoxPaperSize_SelectedIndexChanged();
            } catch (Exception) { }
        }

        /// <summary>
        /// Refresh the margin fields based on the selected margin setting
        /// </summary>
        private void UpdateMargins () {
            // Margin fields are editable only when standard margins are off; the gutter field is
            // not touched here and keeps the state set by the enabling pass.
            bool bEnable = !m_checkBoxUseStandardMargins.Checked;
            m_unitHandlingUpDownTop.Enabled         = bEnable;
            m_unitHandlingUpDownBottom.Enabled      = bEnable;
            m_unitHandlingUpDownLeft.Enabled        = bEnable;
            m_unitHandlingUpDownRight.Enabled       = bEnable;

            // With custom margins the fields are simply reloaded from the stored values.
            if(bEnable) {
                m_unitHandlingUpDownTop.InternalValue       = m_pageSetup.GetDouble("PaperMarginTop");
                m_unitHandlingUpDownBottom.InternalValue    = m_pageSetup.GetDouble("PaperMarginBottom");
                m_unitHandlingUpDownLeft.InternalValue      = m_pageSetup.GetDouble("PaperMarginLeft");
                m_unitHandlingUpDownRight.InternalValue     = m_pageSetup.GetDouble("PaperMarginRight");
            } else {           
                // With standard margins the shown values must come from the native setup, so the
                // active document's page setup is re-initialized before reading.
                ANativeDoc activeDoc = m_oPlugin.GetActiveDoc();

                //we need to retrieve the margins inside of the current page setup (set it temoporarily to native to retrieve them)
                activeDoc.PageSetup.Initialize(activeDoc, pbPageSetupTypeEnu.pbNative);
                    // These reads must stay between the two Initialize calls: the first puts the
                    // native setup in force and the switch below restores the type chosen in the
                    // list.
                    m_unitHandlingUpDownTop.InternalValue       = m_pageSetup.GetDouble("PaperMarginTop");
                    m_unitHandlingUpDownBottom.InternalValue    = m_pageSetup.GetDouble("PaperMarginBottom");
                    m_unitHandlingUpDownLeft.InternalValue      = m_pageSetup.GetDouble("PaperMarginLeft");
                    m_unitHandlingUpDownRight.InternalValue     = m_pageSetup.GetDouble("PaperMarginRight");

                // Restores the page setup to match the list selection, using the same three-way
                // choice as the list's SelectedIndexChanged handler.
                switch(m_comboBoxPageSetup.SelectedIndex) {
                    case 0: activeDoc.PageSetup.Initialize(activeDoc, pbPageSetupTypeEnu.pbNative);             break;
                    case 1: activeDoc.PageSetup.Initialize(activeDoc, pbPageSetupTypeEnu.pbCustom);             break;
                    default: activeDoc.PageSetup.InitalizeGlobal(activeDoc, ((PageSetupListItem)m_comboBoxPageSetup.SelectedItem).Name); break;
                }
            }
        }

        /// <summary>
        /// Ghost fields based on the selected paper size setting
        /// </summary>
        private void m_comboBoxPaperSize_SelectedIndexChanged () {
            if(m_comboBoxPaperSize.SelectedIndex == -1)
                m_comboBoxPaperSize.SelectedIndex = 0;

            //	Default
            if(m_comboBoxPaperSize.SelectedIndex == 0) {
                // Default paper size forces landscape and locks orientation, and clears and locks
                // the size fields, since no explicit size applies.
                m_radioButtonPortrait.Checked           = false;
                m_radioButtonLandscape.Checked          = true;
                m_radioButtonPortrait.Enabled           = false;
                m_radioButtonLandscape.Enabled          = false;

                m_textBoxWidth.Text                     = "";
                m_textBoxHeight.Text                    = "";
                m_textBoxWidth.Enabled                  = false;
                m_textBoxHeight.Enabled                 = false;
            //	Custom
            } else if(m_comboBoxPaperSize.SelectedIndex == 1) {
                // Custom paper size also locks orientation to landscape but opens the width and
                // height fields for typing.
                m_radioButtonPortrait.Checked           = false;
                m_radioButtonLandscape.Checked          = true;
                m_radioButtonPortrait.Enabled           = false;
                m_radioButtonLandscape.Enabled          = false;
                m_textBoxWidth.Enabled                  = true;
                m_textBoxHeight.Enabled                 = true;

                // The starting custom size comes from the stored size in 1/72 inch, shown in
                // inches; for example 1224 becomes 17.
                m_textBoxWidth.Text = (m_pageSetup.GetDouble("PaperWidth")/72).ToString();
                m_oPlugin.OnTextFormat(m_textBoxWidth);

                m_textBoxHeight.Text = (m_pageSetup.GetDouble("PaperHeight")/72).ToString();
                m_oPlugin.OnTextFormat(m_textBoxHeight);
            //	Media
            } else {
                // A named media allows either orientation; its size is shown as given by the Media
                // object but cannot be edited.
                m_radioButtonPortrait.Enabled   = true;
                m_radioButtonLandscape.Enabled  = true;

                // A stored orientation of 1 means landscape; every other value, including 0, means
                // portrait.
                int iOrientation                = m_pageSetup.GetInt("PageOrientation");
                if(iOrientation == 1)           m_radioButtonLandscape.Checked = true;
                else		                    m_radioButtonPortrait.Checked = true;

                // Media width and height are shown directly, so they are taken to be in inches;
                // SaveSettings multiplies them by 72 when storing.
                m_textBoxWidth.Text = ((Media)m_comboBoxPaperSize.SelectedItem).Width.ToString();
                m_oPlugin.OnTextFormat(m_textBoxWidth);

                m_textBoxHeight.Text = ((Media)m_comboBoxPaperSize.SelectedItem).Height.ToString();
                m_oPlugin.OnTextFormat(m_textBoxHeight);

                m_textBoxWidth.Enabled = false;
                m_textBoxHeight.Enabled = false;
            }
        }

        /// <summary>
        /// Attempt to save the user's selections
        /// </summary>
        public override void OnOk (object sender, EventArgs e) {
            // SaveSettings validates before writing the values, and stops without writing them
            // when validation fails.
            SaveSettings();

            ANativeDoc activeDoc = m_oPlugin.GetActiveDoc();
            // Commits the page setup under the name of the selected list entry, whether it is
            // native, custom or global.
            activeDoc.PageSetup.Update(activeDoc, ((PageSetupListItem)m_comboBoxPageSetup.SelectedItem).Name);
        }

        /// <summary>
        /// Validate the current user selections and show an error if invalid
        /// </summary>
        private bool Validate () {
            // Formatting both size fields first makes the parsing below see the same text the user
            // sees after formatting.
            m_oPlugin.OnTextFormat(m_textBoxHeight);
            m_oPlugin.OnTextFormat(m_textBoxWidth);

            // Maps the list position to the stored plot size type: position 0 gives 0 (default),
            // position 1 gives 2 (custom), and any media position gives 1.
            int paperSizeType = 0;
            if(m_comboBoxPaperSize.SelectedIndex == 0)
                paperSizeType = 0;
            else if(m_comboBoxPaperSize.SelectedIndex == 1)
                paperSizeType = 2;
            else
                paperSizeType = 1;

            if(paperSizeType == 1) {
                Media media = (Media)m_comboBoxPaperSize.SelectedItem;
                // Media sizes are converted from inches to 1/72 inch before the limit check.
                double dWidth = media.Width*72;
                double dHeight = media.Height*72;

                if(m_radioButtonScaleToFit.Checked) {
                    // The limit 1584 is 22 × 72, so with scale to fit a media wider or taller than
                    // 22 inches is refused, the same limit applied to custom sizes below.
                    if((dWidth > 1584.0) || (dHeight > 1584.0)) {
                        PushbuttonPub.MsgBox(Handle, "WORD_PAGE_SETUP_C_LIMITATION");
                        // Setting the form's DialogResult to None keeps the dialog open after the
                        // error message so the user can correct the value.
                        FindForm().DialogResult = DialogResult.None;
                        return false;
                    }
                }
            }
            
            if(paperSizeType == 2) {
                // Custom sizes are checked in inches. Text that is not a number is refused as an
                // invalid size.
                double dWidth, dHeight;
                // Each custom side must parse and lie between 1 and 129 inches inclusive; for
                // example 8.5 by 11 passes, while 0.5 or 130 is refused. Parsing follows the
                // current culture.
                if(!double.TryParse(m_textBoxWidth.Text, out dWidth) || !double.TryParse(m_textBoxHeight.Text, out dHeight) || (dWidth < 1) || (dWidth > 129)  || (dHeight < 1) || (dHeight > 129)) {
                    PushbuttonPub.MsgBox(Handle, "PAGE_SETUP_INVALID_CUSTOM_PAGE_SIZE");
                    FindForm().DialogResult = DialogResult.None;
                    return false;
                }
                
                // With scale to fit a custom size is further limited to 22 inches per side; for
                // example 24 by 18 is refused even though it passes the range check.
                if(m_radioButtonScaleToFit.Checked) {
                    if((dWidth > 22.0) || (dHeight > 22.0)) {
                        PushbuttonPub.MsgBox(Handle, "WORD_PAGE_SETUP_C_LIMITATION");
                        FindForm().DialogResult = DialogResult.None;
                        return false;
                    }
                }
            }

            // The &= operator on bool evaluates its right side each time, so all five margin
            // fields get UpdateText called even after one fails, and the message is shown once.
            bool bMargins = true;
            bMargins &= m_unitHandlingUpDownTop.UpdateText();
            bMargins &= m_unitHandlingUpDownBottom.UpdateText();
            bMargins &= m_unitHandlingUpDownLeft.UpdateText();
            bMargins &= m_unitHandlingUpDownRight.UpdateText();
            bMargins &= m_unitHandlingUpDownGutter.UpdateText();

            if(!bMargins) {
                PushbuttonPub.MsgBox(Handle, "WORD_PAGE_SETUP_INVALID_MARGINS");
                FindForm().DialogResult = DialogResult.None;
                return false;
            }

            // Reaching here means the paper size and all margin fields passed; the default paper
            // size needs no size check.
            return true;
        }

        /// <summary>
        /// Save the user's selections
        /// </summary>
        private void SaveSettings () {
            // Exceptions while saving are swallowed, so a failure part way leaves the earlier Set
            // calls in place.
            try {
                switch(m_comboBoxPageSetup.SelectedIndex) {
                    // Native stores only the type and returns before validation; margins, color,
                    // size and scaling are not written for it.
                    case 0:     m_pageSetup.Set("UsePageSetup", 0);     return;
                    case 1:     m_pageSetup.Set("UsePageSetup", 1);     break;
                    default:
                        m_pageSetup.Set("UsePageSetup", 2);
                        m_pageSetup.Set("GlobalPageSetupSelected", ((PageSetupListItem)m_comboBoxPageSetup.SelectedItem).Name);
                        break;
                }

                // UsePageSetup and, for a global entry, its name are written before this check, so
                // a failed validation still keeps the chosen setup type.
                if(!Validate())
                    return;

                // Standard margins are stored as the strings "1" and "0", while the loader reads
                // the key with GetBool.
                m_pageSetup.Set("UseStandardMargins", m_checkBoxUseStandardMargins.Checked ? "1" : "0");

                // Margins are stored as the fields' internal values, the same form the loader
                // assigns back to InternalValue.
                m_pageSetup.Set("PaperMarginTop", m_unitHandlingUpDownTop.InternalValue);
                m_pageSetup.Set("PaperMarginBottom", m_unitHandlingUpDownBottom.InternalValue);
                m_pageSetup.Set("PaperMarginLeft", m_unitHandlingUpDownLeft.InternalValue);
                m_pageSetup.Set("PaperMarginRight", m_unitHandlingUpDownRight.InternalValue);
                m_pageSetup.Set("PaperGutter", m_unitHandlingUpDownGutter.InternalValue);

                string[] gutterPositions = { "Left", "Right", "Top" };
                int iGutterIndex = m_comboBoxGutter.SelectedIndex;
                // A gutter position outside the three known items falls back to the list's
                // selected text, which keeps the write from indexing out of range.
                m_pageSetup.Set("PaterGutterPosition", (iGutterIndex >= 0 && iGutterIndex < gutterPositions.Length) ? gutterPositions[iGutterIndex] : m_comboBoxGutter.SelectedText);

                // Drawing color starts at 1 (automatic); each checked radio button overwrites it,
                // so the last checked one in this order wins.
                int iDrawingColor = 1;
                if(m_radioButtonAutomatic.Checked)          iDrawingColor = 1;
                if(m_radioButtonColorGrayScale.Checked)     iDrawingColor = 2;
                if(m_radioButtonBlackAndWhite.Checked)      iDrawingColor = 3;
                m_pageSetup.Set("DrawingColor", iDrawingColor);

                int paperSizeType = 0;
                if(m_comboBoxPaperSize.SelectedIndex == 0)
                    paperSizeType = 0;
                else if(m_comboBoxPaperSize.SelectedIndex == 1)
                    paperSizeType = 2;
                else
                    paperSizeType = 1;
                // The plot size type uses the same mapping as Validate, so a value accepted there
                // is the one stored here.
                m_pageSetup.Set("PlotSizeType", paperSizeType);

                switch(paperSizeType) {
                    case 1: {
                        Media media = (Media)m_comboBoxPaperSize.SelectedItem;
                        // Media inches are converted to 1/72 inch; for example an 8.5 by 11 media
                        // is stored as 612 by 792 with its media name.
                        double dWidth = media.Width*72;
                        double dHeight = media.Height*72;

                        m_pageSetup.Set("MediaName", media.MediaName);
                        m_pageSetup.Set("PaperHeight", dHeight);
                        m_pageSetup.Set("PaperWidth", dWidth);

                        // Portrait is stored as 0 and anything else as 1, matching the loader,
                        // which treats 1 as landscape.
                        int orientation = m_radioButtonPortrait.Checked ? 0 : 1;
                        m_pageSetup.Set("PageOrientation", orientation);
                        break;
                    }
                    case 2: {
                        // Parsing here follows Validate, which already refused non-numeric or
                        // out-of-range text, so these values are between 1 and 129 inches before
                        // scaling by 72.
                        double dWidth = double.Parse(m_textBoxWidth.Text)*72;
                        double dHeight = double.Parse(m_textBoxHeight.Text)*72;

                        m_pageSetup.Set("PaperWidth", dWidth);
                        m_pageSetup.Set("PaperHeight", dHeight);
                        break;
                    }
                    case 0:
                        break;
                }

                // Scaling is stored as 0 for scale to fit and 1 for adjust content, defaulting to
                // 0 when neither is checked.
                int iMiscSetting = 0;
                if(m_radioButtonScaleToFit.Checked)		iMiscSetting = 0;
                if(m_radioButtonAdjustContent.Checked)	iMiscSetting = 1;
                m_pageSetup.Set("PaperScaleType", iMiscSetting);
            } catch (Exception) { }
        }

        /// <summary>
        /// Load the page setup management form
        /// </summary>
        private void m_buttonManage_Click () {
            try {
                // The management dialog works on the active document and is modal to this tab.
                PageSetupManagementForm form = new PageSetupManagementForm(m_oPlugin.GetActiveDoc());
                if(form.ShowDialog(this) == DialogResult.OK) {
                    // Suppresses the page setup list's change handler while the list is rebuilt
                    // and the old selection is looked up again.
                    m_bInternallyUpdating = true;   
                    
                    //using the ToString() is a ghetto while loop, but technically it should work

                    string selectedString = m_comboBoxPageSetup.SelectedItem.ToString();
                    // The page setup's default name is read before the rebuild, as a fallback if
                    // the previously selected entry no longer exists.
                    string defaultString = m_pageSetup.DefaultPageSetup;

                    // Rebuilds the list, which also reloads global page setups, so entries
                    // created, renamed or removed in the dialog appear at once.
                    Update();
                    bool found = false;
                    PageSetupListItem defaultItem = null;
                    // Entries are matched by their text; the first exact match of the old
                    // selection wins, and an entry matching the default name is remembered on the
                    // way.
                    foreach(PageSetupListItem item in m_comboBoxPageSetup.Items) {
                        string text = item.ToString();
                        if(text == selectedString) {
                            m_comboBoxPageSetup.SelectedItem = item;
                            found = true;
                            break;
                        } else if(text == defaultString) {
                            defaultItem = item;
                        }
                    }
                    // The flag is cleared before the fallback selection, so choosing another entry
                    // below re-initializes the document's page setup through the normal handler.
                    m_bInternallyUpdating = false;

                    // When the old entry is gone, the default page setup is chosen if present,
                    // otherwise native at position 0; either change raises the list's handler if
                    // the index differs.
                    if(!found) {
                        if(defaultItem != null) {
                            m_comboBoxPageSetup.SelectedItem = defaultItem;
                        } else {
                            m_comboBoxPageSetup.SelectedIndex = 0;
                        }
                    }
                }
                // The dialog is disposed whether or not it returned OK, unless an exception
                // skipped this line.
                form.Dispose();
            } catch (Exception) { }
        }

        /// <summary>
        /// Designer-wired overload that forwards to the paper size refresh.
        /// </summary>
        private void m_comboBoxPaperSize_SelectedIndexChanged (object sender, EventArgs e) {
            m_comboBoxPaperSize_SelectedIndexChanged();
        }

        /// <summary>
        /// Designer-wired overload: only the margin fields are refreshed, not the full enabling
        /// pass.
        /// </summary>
        private void m_checkBoxUseStandardMargins_CheckedChanged (object sender, EventArgs e) {
            UpdateMargins();
        }

        /// <summary>
        /// Designer-wired handler for user choices in the page setup list; it switches the
        /// document's page setup and then reloads every control from it.
        /// </summary>
        private void m_comboBoxPageSetup_SelectedIndexChanged (object sender, EventArgs e) {
            // Returns early during LoadSettings and the Manage rebuild, where the selection is set
            // from stored data and the page setup must not be re-initialized.
            if(m_bInternallyUpdating)
                return ;

            // Native and custom are re-initialized by type, and any global entry by its list item
            // name.
            ANativeDoc activeDoc = m_oPlugin.GetActiveDoc();
            switch(m_comboBoxPageSetup.SelectedIndex) {
                case 0: activeDoc.PageSetup.Initialize(activeDoc, pbPageSetupTypeEnu.pbNative);     break;
                case 1: activeDoc.PageSetup.Initialize(activeDoc, pbPageSetupTypeEnu.pbCustom);     break;
                default: activeDoc.PageSetup.InitalizeGlobal(activeDoc, ((PageSetupListItem)m_comboBoxPageSetup.SelectedItem).Name); break;
            }

            // Reloads every control from the newly initialized page setup, ending with the
            // enabling pass.
            m_comboBoxPageSetup_SelectedIndexChanged();
        }

        /// <summary>
        /// Format text fields that accept numeric values only
        /// </summary>
        private void m_numericTextBoxOnly_KeyPress (object sender, KeyPressEventArgs e) {
            // Only Return triggers formatting; other keys, digits or not, pass through to the text
            // box unchanged.
            if(e.KeyChar == (char)Keys.Return)
                m_oPlugin.OnTextFormat(sender);
        }

        private void m_panelGraphic_Click (object sender, EventArgs e) {
            // Opens the brand's company URL through the shell, in whatever application is
            // registered for it.
            Process.Start(BrandManager.CompanyURL);
        }

        /// <summary>
        /// Designer-wired overload that forwards to the Manage logic.
        /// </summary>
        private void m_buttonManage_Click (object sender, EventArgs e) {
            m_buttonManage_Click();
        }

        /// <summary>
        /// Each margin field's Enter handler selects all of its text so typing replaces the current
        /// value.
        /// </summary>
        private void m_unitHandlingUpDownTop_Enter (object sender, EventArgs e) {
            m_unitHandlingUpDownTop.Select(0, m_unitHandlingUpDownTop.Text.Length);
        }

        private void m_unitHandlingUpDownBottom_Enter (object sender, EventArgs e) {
            m_unitHandlingUpDownBottom.Select(0, m_unitHandlingUpDownBottom.Text.Length);
        }

        private void m_unitHandlingUpDownLeft_Enter (object sender, EventArgs e) {
            m_unitHandlingUpDownLeft.Select(0, m_unitHandlingUpDownLeft.Text.Length);
        }

        private void m_unitHandlingUpDownRight_Enter (object sender, EventArgs e) {
            m_unitHandlingUpDownRight.Select(0, m_unitHandlingUpDownRight.Text.Length);
        }

        private void m_unitHandlingUpDownGutter_Enter (object sender, EventArgs e) {
            m_unitHandlingUpDownGutter.Select(0, m_unitHandlingUpDownGutter.Text.Length);
        }
        #endregion
        public override void OnCancel(object sender, EventArgs e) {
            // Cancel restores the page setup, discarding changes made to it by switching setups
            // while the tab was open.
            m_pageSetup.Restore();
        }
    }//end of class
}//end of namespace
