using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Example;
using Mirilix.SDK;
using Mirilix.Tab;
using Mirilix.Utilities;
using Mirilix.Utilities.Brand;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the Page Setup tab in the example's settings dialog, on the stand-in Word document, with
/// global page setups in a folder of the test's own.
/// </summary>
public sealed class PageSetupTabTests : IDisposable {
    /// <summary>
    /// xUnit builds a new instance for each test, so each test has its own global folder and no
    /// files carry over. Tests still run one at a time, because Open searches the process-wide
    /// Application.OpenForms and one test changes PATH.
    /// </summary>
    private readonly string m_appName = "PageSetupTabTests-" + Guid.NewGuid().ToString("N");
    private readonly WordDocument m_doc;
    private readonly APlugin m_plugin;
    /// <summary>
    /// Texts of the message boxes that Open closed, in order; tests compare them with the resource
    /// texts.
    /// </summary>
    private readonly List<string> m_messages = new List<string>();

    public PageSetupTabTests () {
        m_doc = new WordDocument(m_appName);
        m_plugin = new APlugin(m_doc);
    }

    /// <summary>
    /// Removes the test's global folder with all its files; document variables live only in memory
    /// and need no cleanup.
    /// </summary>
    public void Dispose () {
        if(Directory.Exists(GlobalFolder))
            Directory.Delete(GlobalFolder, true);
    }

    private string GlobalFolder {
        // Must build the same path as APageSetup's global folder, the application name under the
        // common application data folder, so the test's files are the ones the page setup reads
        // and writes.
        get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), m_appName); }
    }

    /// <summary>
    /// Writes a global file directly, as if another document had saved it; the text is key=value
    /// lines, as APageSetup's Load parses them.
    /// </summary>
    private void WriteGlobal (string name, string text) {
        Directory.CreateDirectory(GlobalFolder);
        File.WriteAllText(Path.Combine(GlobalFolder, name + ".txt"), text);
    }

    /// <summary>
    /// Open the settings dialog modally, as the example does, and run the steps inside it. Message
    /// boxes are closed and their text kept; other forms that open are handed to onForm. The dialog is
    /// cancelled if the steps leave it open.
    /// </summary>
    private DialogResult Open (Action<SettingsDialog> steps, Action<Form> onForm = null) {
        // Both timers are Windows Forms timers, so their Tick handlers run on this thread inside
        // the modal loop that ShowDialog starts, where they can use the dialog directly.
        using(SettingsDialog dialog = new SettingsDialog(m_plugin))
        using(Timer watcher = new Timer { Interval = 50 })
        using(Timer start = new Timer { Interval = 1 }) {
            Exception failure = null;
            watcher.Tick += delegate {
                // Any other visible form counts. When the steps block in a nested modal
                // ShowDialog, this timer still ticks there, and it is what closes that inner form.
                Form other = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form != dialog && form.Visible);
                if(other == null)
                    return;
                // A message box is recognised by its non-public msgbox_text field. Other forms go
                // to onForm, which is called again on every tick until the form closes.
                FieldInfo text = other.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if(text != null) {
                    m_messages.Add((string)text.GetValue(other));
                    other.Close();
                } else if(onForm != null) {
                    onForm(other);
                }
            };
            start.Tick += delegate {
                // Stopped first so the steps run only once; the 1 ms interval just delays them
                // until the modal loop is running.
                start.Stop();
                try {
                    steps(dialog);
                } catch(Exception e) {
                    // Kept rather than thrown, since an exception leaving a Tick handler would
                    // reach the application's thread exception handling instead of the test.
                    failure = e;
                }
                // Close without a DialogResult leaves it Cancel, so the dialog's FormClosing
                // handler takes its Cancel branch.
                if(dialog.Visible)
                    dialog.Close();
            };
            watcher.Start();
            start.Start();
            DialogResult result = dialog.ShowDialog();
            // Rethrown only after ShowDialog has returned; ExceptionDispatchInfo keeps the
            // original stack trace.
            if(failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
            return result;
        }
    }

    private static T Find<T> (Control root, string name) where T : Control {
        // Searches all nested controls by Name; Single fails the test if the name is missing or
        // used twice.
        return (T)root.Controls.Find(name, true).Single();
    }

    private static void Click (Control root, string name) {
        // PerformClick raises Click as a user's click would, so OK and Cancel set the dialog's
        // DialogResult and close it.
        Find<Button>(root, name).PerformClick();
    }

    private static string Message (string key) {
        // This is the resource PushbuttonPub reads, so tests compare the message text that was
        // actually shown.
        return new ResourceManager("Mirilix.Tab.Utilities.PushbuttonPub", typeof(PushbuttonPub).Assembly).GetString(key);
    }

    private static void Raise (Control control, string method, EventArgs e) {
        // Calls a protected On... method of Control through reflection to raise an event without
        // real input; any exception it throws arrives wrapped in TargetInvocationException.
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    private static ComboBox PageSetups (SettingsDialog dialog) {
        return Find<ComboBox>(dialog, "comboBoxPageSetup");
    }

    private static UnitHandlingUpDown Margin (SettingsDialog dialog, string name) {
        // The tab's margin fields are named unitHandlingUpDown plus the side, for example
        // unitHandlingUpDownTop.
        return Find<UnitHandlingUpDown>(dialog, "unitHandlingUpDown" + name);
    }

    [Fact]
    public void UnitEntry_ParsesLengthsIntoTheDocumentsUnitAndSelectsOnEnter () {
        // A document measured in centimetres. Its top margin of 72 points, one inch, shows as 2.54
        // cm.
        WordDocument cmDoc = new WordDocument(m_appName, UnitHandlingUpDown.UnitHandlingEnum.CM);
        // The dialog is never shown here: its constructor already calls LoadSettings, so the
        // fields hold the document's values.
        using(SettingsDialog dialog = new SettingsDialog(new APlugin(cmDoc))) {
            UnitHandlingUpDown top = Margin(dialog, "Top");
            Assert.Equal("2.54 cm", top.Text);

            // A suffix in another unit is parsed into points (1 inch = 72), and the text is then
            // shown again in the field's own unit.
            top.Text = "1in";
            Assert.True(top.UpdateText());
            Assert.Equal(72, top.InternalValue, 6);
            Assert.EndsWith(" cm", top.Text);

            // Text that does not parse makes UpdateText return false and keeps the previous 72
            // points.
            top.Text = "abc";
            Assert.False(top.UpdateText());
            Assert.Equal(72, top.InternalValue, 6);
        }

        Open(dialog => {
            // Index 1 is Custom. Under Native the margin fields are disabled and could not take
            // focus.
            PageSetups(dialog).SelectedIndex = 1;
            UnitHandlingUpDown bottom = Margin(dialog, "Bottom");
            bottom.Focus();
            TextBox box = bottom.Controls.OfType<TextBox>().Single();
            // Taking focus is expected to select the whole text of the inner TextBox.
            Assert.Equal(bottom.Text.Length, box.SelectionLength);
        });
    }

    [Theory]
    [InlineData("2.5 cm", UnitHandlingUpDown.UnitHandlingEnum.Inches, 70.866141732283)]
    [InlineData("2.5 mm", UnitHandlingUpDown.UnitHandlingEnum.Inches, 7.086614173228)]
    [InlineData("1\"", UnitHandlingUpDown.UnitHandlingEnum.CM, 72)]
    [InlineData("18 pt", UnitHandlingUpDown.UnitHandlingEnum.Inches, 18)]
    [InlineData("3 pi", UnitHandlingUpDown.UnitHandlingEnum.Inches, 36)]
    [InlineData("3", UnitHandlingUpDown.UnitHandlingEnum.MM, 8.503937007874)]
    public void UnitEntry_EachSuffixAndTheFieldsOwnUnit (string text, UnitHandlingUpDown.UnitHandlingEnum unit, double points) {
        // Each case converts to points. 2.5 cm is 2.5 / 2.54 × 72 ≈ 70.866, and 3 pi is 3 × 12 =
        // 36. A bare 3 takes the field's MM unit, 3 / 25.4 × 72 ≈ 8.504. A suffix wins over the
        // field's unit, so 1" stays 72 points under CM.
        UnitHandlingUpDown field = new UnitHandlingUpDown { Unit = unit, Text = text };
        Assert.True(field.UpdateText());
        Assert.Equal(points, field.InternalValue, 9);
    }

    [Fact]
    public void Spin_MovesAMarginByATenthOfItsUnit () {
        Open(dialog => {
            PageSetups(dialog).SelectedIndex = 1;
            UnitHandlingUpDown top = Margin(dialog, "Top");
            // Each step is a tenth of the field's unit. From 72 points, a tenth of an inch (7.2
            // points) gives 79.2. From 0, three steps give 21.6 points, shown as 0.30".
            top.UpButton();
            Assert.Equal(79.2, top.InternalValue, 9);
            top.InternalValue = 0;
            top.UpButton();
            top.UpButton();
            top.UpButton();
            Assert.Equal("0.30\"", top.Text);
            // With the unit switched to CM, one step down from 2 cm gives 1.9 cm, which is 1.9 ×
            // 72 / 2.54 points.
            top.Text = "2 cm";
            top.Unit = UnitHandlingUpDown.UnitHandlingEnum.CM;
            top.DownButton();
            Assert.Equal(1.9 * 72 / 2.54, top.InternalValue, 9);
        });
    }

    [Fact]
    public void Open_SelectsTheDocumentsChoiceAndGhostsNative () {
        // A global written while the program runs, and kept by the document, is listed and selected.
        WriteGlobal("Alpha", "PaperMarginTop=36\r\nDrawingColor=3\r\n");
        // UsePageSetup 2 plus a global name makes the page setup, built on the first read of
        // PageSetup, load Alpha. Its 36 point top shows as 0.50", and DrawingColor 3 ticks black
        // and white.
        m_doc.SetVariable("UsePageSetup", "2");
        m_doc.SetVariable("GlobalPageSetupSelected", "Alpha");
        Open(dialog => {
            Assert.Equal(new[] { "Native", "Custom", "Alpha" }, PageSetups(dialog).Items.Cast<object>().Select(item => item.ToString()));
            Assert.Equal("Alpha", PageSetups(dialog).Text);
            Assert.Equal("0.50\"", Margin(dialog, "Top").Text);
            Assert.True(Find<RadioButton>(dialog, "radioButtonBlackAndWhite").Checked);
            Assert.True(Margin(dialog, "Top").Enabled);
        });

        // The document keeps the same page setup object, so reinitialising it as native here is
        // what the next dialog shows. That is 72 points = 1.00", 90 = 1.25" and a width of 612 /
        // 72 = 8.50 inches, all disabled.
        m_doc.PageSetup.Initialize(m_doc, pbPageSetupTypeEnu.pbNative);
        Open(dialog => {
            Assert.Equal(0, PageSetups(dialog).SelectedIndex);
            Assert.Equal("1.00\"", Margin(dialog, "Top").Text);
            Assert.Equal("1.25\"", Margin(dialog, "Left").Text);
            Assert.Equal("8.50", Find<TextBox>(dialog, "textBoxWidth").Text);
            Assert.False(Margin(dialog, "Top").Enabled);
            Assert.False(Find<Control>(dialog, "groupBoxPaperSize").Enabled);
        });
    }

    [Fact]
    public void Switch_ReinitialisesThePageSetupAndRefreshesTheFields () {
        WriteGlobal("Alpha", "PaperMarginTop=36\n");
        Open(dialog => {
            // Index 2 is the first global, after Native and Custom; choosing it reloads the shared
            // page setup from Alpha.txt.
            PageSetups(dialog).SelectedIndex = 2;
            Assert.Equal(2, m_doc.PageSetup.GetInt("UsePageSetup"));
            Assert.Equal("Alpha", m_doc.PageSetup.GetString("GlobalPageSetupSelected"));
            Assert.Equal("0.50\"", Margin(dialog, "Top").Text);
            Assert.True(Margin(dialog, "Top").Enabled);

            // Back to Native: the document's own 72 points return, and the fields are locked
            // again.
            PageSetups(dialog).SelectedIndex = 0;
            Assert.Equal(0, m_doc.PageSetup.GetInt("UsePageSetup"));
            Assert.Equal("1.00\"", Margin(dialog, "Top").Text);
            Assert.False(Margin(dialog, "Top").Enabled);
        });
    }

    [Fact]
    public void StandardMargins_ShowTheDocumentsMarginsWhenTicked () {
        m_doc.SetVariable("UsePageSetup", "1");
        // Custom values are laid over the native ones, so the top margin becomes 144 points,
        // 2.00".
        m_doc.SetVariable("CustomPageSetup", "PaperMarginTop=144\n");
        Open(dialog => {
            CheckBox standard = Find<CheckBox>(dialog, "checkBoxUseStandardMargins");
            Assert.Equal("2.00\"", Margin(dialog, "Top").Text);

            // Ticking shows the document's own margins and locks them, while the choice stays
            // Custom (UsePageSetup 1). Unticking brings the custom 144 points back.
            standard.Checked = true;
            Assert.Equal("1.00\"", Margin(dialog, "Top").Text);
            Assert.False(Margin(dialog, "Top").Enabled);
            Assert.Equal(1, m_doc.PageSetup.GetInt("UsePageSetup"));

            standard.Checked = false;
            Assert.Equal("2.00\"", Margin(dialog, "Top").Text);
            Assert.True(Margin(dialog, "Top").Enabled);
        });
    }

    [Fact]
    public void PaperSize_DefaultCustomAndNamedMedia () {
        Open(dialog => {
            // Custom is chosen so the paper controls are enabled. Envelope #10 has Display false,
            // so it must be missing from the list.
            PageSetups(dialog).SelectedIndex = 1;
            ComboBox paper = Find<ComboBox>(dialog, "comboBoxPaperSize");
            TextBox width = Find<TextBox>(dialog, "textBoxWidth");
            Assert.DoesNotContain(paper.Items.Cast<object>(), item => item.ToString() == "Envelope #10");

            // Index 0 is expected to be the default size, with no width to edit. Index 1 is a
            // custom size showing the document's 612 points as 8.50 inches, with the orientation
            // buttons disabled.
            paper.SelectedIndex = 0;
            Assert.Equal("", width.Text);
            Assert.False(width.Enabled);

            paper.SelectedIndex = 1;
            Assert.Equal("8.50", width.Text);
            Assert.True(width.Enabled);
            Assert.False(Find<RadioButton>(dialog, "radioButtonPortrait").Enabled);

            // A named medium fills in its own size, Legal 8.5 by 14 inches, and locks the size
            // fields.
            paper.SelectedItem = paper.Items.Cast<object>().Single(item => item.ToString() == "Legal");
            Assert.Equal("14.00", Find<TextBox>(dialog, "textBoxHeight").Text);
            Assert.False(width.Enabled);
            Find<RadioButton>(dialog, "radioButtonLandscape").Checked = true;
            Click(dialog, "buttonOk");
        });
        // After OK the paper is stored as a named medium, PlotSizeType 1. The height is stored in
        // points, 14 × 72 = 1008, and landscape as PageOrientation 1.
        Assert.Equal(1, m_doc.PageSetup.GetInt("PlotSizeType"));
        Assert.Equal("Legal", m_doc.PageSetup.GetString("MediaName"));
        Assert.Equal(1008, m_doc.PageSetup.GetDouble("PaperHeight"));
        Assert.Equal(1, m_doc.PageSetup.GetInt("PageOrientation"));
    }

    [Fact]
    public void Ok_SavesCustomValuesThatOpenAgain () {
        Assert.Equal(DialogResult.OK, Open(dialog => {
            PageSetups(dialog).SelectedIndex = 1;
            Margin(dialog, "Top").Text = "2 cm";
            Find<ComboBox>(dialog, "comboBoxPaperSize").SelectedIndex = 1;
            Find<TextBox>(dialog, "textBoxWidth").Text = "10";
            Find<TextBox>(dialog, "textBoxHeight").Text = "12";
            Find<RadioButton>(dialog, "radioButtonBlackAndWhite").Checked = true;
            Find<ComboBox>(dialog, "comboBoxGutter").SelectedIndex = 2;
            // Gutter index 2 must read back as Top after the dialog is reopened.
            Click(dialog, "buttonOk");
        }));
        Assert.Empty(m_messages);
        Assert.Equal("1", m_doc.GetVariable("UsePageSetup"));

        // A new page setup of the same document starts from what it keeps.
        WordDocument reopened = new WordDocument(m_appName);
        // Only the two document variables are copied to a fresh document. Its page setup is built
        // from them in the APageSetup constructor, so the stored width of 10 inches comes back as
        // 720 points.
        reopened.SetVariable("UsePageSetup", m_doc.GetVariable("UsePageSetup"));
        reopened.SetVariable("CustomPageSetup", m_doc.GetVariable("CustomPageSetup"));
        Assert.Equal(720, reopened.PageSetup.GetDouble("PaperWidth"));

        // m_doc's page setup holds the committed values, so the dialog opens on Custom with 2 cm
        // kept in points, 2 × 72 / 2.54.
        Open(dialog => {
            Assert.Equal(1, PageSetups(dialog).SelectedIndex);
            Assert.Equal(2 * 72 / 2.54, Margin(dialog, "Top").InternalValue, 9);
            Assert.Equal("10.00", Find<TextBox>(dialog, "textBoxWidth").Text);
            Assert.Equal("12.00", Find<TextBox>(dialog, "textBoxHeight").Text);
            Assert.True(Find<RadioButton>(dialog, "radioButtonBlackAndWhite").Checked);
            Assert.Equal("Top", Find<ComboBox>(dialog, "comboBoxGutter").Text);
        });
    }

    [Fact]
    public void Ok_WritesAGlobalToItsFile () {
        // An empty file still counts as a global; its values are the document's native ones.
        WriteGlobal("Alpha", "");
        Open(dialog => {
            PageSetups(dialog).SelectedIndex = 2;
            Find<RadioButton>(dialog, "radioButtonAdjustContent").Checked = true;
            Click(dialog, "buttonOk");
        });
        // Adjust content is stored as PaperScaleType=1 in the global's own file, which Update
        // writes under the selected name; the document keeps that name.
        Assert.Contains("PaperScaleType=1", File.ReadAllLines(Path.Combine(GlobalFolder, "Alpha.txt")));
        Assert.Equal("Alpha", m_doc.GetVariable("GlobalPageSetupSelected"));
    }

    [Theory]
    [InlineData("Custom", "0.5", "Scale", "1\"", "PAGE_SETUP_INVALID_CUSTOM_PAGE_SIZE")]
    [InlineData("Custom", "abc", "Scale", "1\"", "PAGE_SETUP_INVALID_CUSTOM_PAGE_SIZE")]
    [InlineData("Custom", "23", "Scale", "1\"", "WORD_PAGE_SETUP_C_LIMITATION")]
    [InlineData("ARCH D", null, "Scale", "1\"", "WORD_PAGE_SETUP_C_LIMITATION")]
    [InlineData("Custom", "10", "Scale", "abc", "WORD_PAGE_SETUP_INVALID_MARGINS")]
    public void Ok_RefusesAMistakeWithItsMessageAndKeepsTheDialogOpen (string paper, string width, string scaling, string top, string key) {
        // Each case leaves one mistake in place: a custom width of 0.5 or abc, a width of 23 or
        // ARCH D (24 by 36 inches) under Scale to fit, or an unreadable top margin.
        Open(dialog => {
            PageSetups(dialog).SelectedIndex = 1;
            ComboBox paperSize = Find<ComboBox>(dialog, "comboBoxPaperSize");
            paperSize.SelectedItem = paperSize.Items.Cast<object>().First(item => item.ToString() == paper);
            if(width != null)
                Find<TextBox>(dialog, "textBoxWidth").Text = width;
            Find<RadioButton>(dialog, "radioButton" + (scaling == "Scale" ? "ScaleToFit" : "AdjustContent")).Checked = true;
            Find<RadioButton>(dialog, "radioButtonBlackAndWhite").Checked = true;
            Margin(dialog, "Top").Text = top;

            Click(dialog, "buttonOk");
            // Exactly one message is expected, and DrawingColor is still 1 and PlotSizeType the
            // native 2, so the refused values were not stored.
            Assert.Equal(new[] { Message(key) }, m_messages);
            Assert.Equal(1, m_doc.PageSetup.GetInt("DrawingColor"));
            Assert.Equal(2, m_doc.PageSetup.GetInt("PlotSizeType"));

            // The dialog is still open: once the mistake is mended, OK saves and closes it.
            paperSize.SelectedIndex = 1;
            Find<TextBox>(dialog, "textBoxWidth").Text = "10";
            Find<RadioButton>(dialog, "radioButtonAdjustContent").Checked = true;
            Margin(dialog, "Top").Text = "1in";
            Click(dialog, "buttonOk");
        });
        // Black and white is stored as DrawingColor 3 once OK succeeds.
        Assert.Equal(3, m_doc.PageSetup.GetInt("DrawingColor"));
    }

    [Fact]
    public void Cancel_ReturnsToTheChoiceBeforeTheDialog () {
        Assert.Equal(DialogResult.Cancel, Open(dialog => {
            // Choosing Custom and ticking standard margins change only the shared page setup.
            // Cancel restores its committed native state and leaves the document variable unset.
            PageSetups(dialog).SelectedIndex = 1;
            Find<CheckBox>(dialog, "checkBoxUseStandardMargins").Checked = true;
            Click(dialog, "buttonCancel");
        }));
        Assert.Equal(0, m_doc.PageSetup.GetInt("UsePageSetup"));
        Assert.Null(m_doc.GetVariable("UsePageSetup"));
        Open(dialog => Assert.Equal(0, PageSetups(dialog).SelectedIndex));
    }

    [Fact]
    public void Manage_AddsSetsTheDefaultAndDeletesGlobals () {
        WriteGlobal("Alpha", "");
        Open(dialog => {
            // Custom with a 3 inch top margin is committed first, so the management form's Add
            // later saves those values.
            PageSetups(dialog).SelectedIndex = 1;
            Margin(dialog, "Top").Text = "3 in";
            Click(dialog, "buttonOk");
        });

        // Runs in the management form, called from Open's watcher. Wide is saved, a name of one
        // space is trimmed to nothing and ignored, and OK closes the form.
        Action<Form> addWide = form => {
            Find<TextBox>(form, "textBoxName").Text = "Wide";
            Click(form, "buttonAdd");
            Find<TextBox>(form, "textBoxName").Text = " ";
            Click(form, "buttonAdd");
            Click(form, "buttonOk");
        };
        Open(dialog => {
            // Manage opens the management form modally, so this call returns only after addWide
            // has clicked OK. The tab's list must then hold the new global while keeping Custom
            // selected.
            Click(dialog, "buttonManage");
            Assert.Equal(new[] { "Native", "Custom", "Alpha", "Wide" }, PageSetups(dialog).Items.Cast<object>().Select(item => item.ToString()));
            Assert.Equal("Custom", PageSetups(dialog).Text);
            PageSetups(dialog).SelectedIndex = 3;
            Assert.Equal("3.00\"", Margin(dialog, "Top").Text);
        }, addWide);
        // Only the two globals exist: no default has been set, so there is no DefaultPageSetup
        // file yet.
        Assert.Equal(new[] { "Alpha.txt", "Wide.txt" }, Directory.GetFiles(GlobalFolder).Select(Path.GetFileName).OrderBy(name => name));

        Action<Form> defaultAlphaDeleteWide = form => {
            ListBox names = Find<ListBox>(form, "listBoxNames");
            names.SelectedItem = "Alpha";
            Click(form, "buttonDefault");
            names.SelectedItem = "Wide";
            Click(form, "buttonDelete");
            Click(form, "buttonOk");
        };
        Open(dialog => {
            PageSetups(dialog).SelectedIndex = 3;
            Click(dialog, "buttonManage");
            // After Wide, the selected global, is deleted, the tab is expected to select Alpha,
            // now the default, and reload the page setup from it.
            Assert.Equal("Alpha", PageSetups(dialog).Text);
            Assert.Equal("Alpha", m_doc.PageSetup.GetString("GlobalPageSetupSelected"));
        }, defaultAlphaDeleteWide);

        Action<Form> deleteAlpha = form => {
            Find<ListBox>(form, "listBoxNames").SelectedItem = "Alpha";
            Click(form, "buttonDelete");
            Click(form, "buttonOk");
        };
        Open(dialog => {
            PageSetups(dialog).SelectedIndex = 2;
            Click(dialog, "buttonManage");
            // Deleting Alpha, both selected and default, leaves Native selected. DeleteGlobal also
            // removed the default file, so DefaultPageSetup is empty.
            Assert.Equal(0, PageSetups(dialog).SelectedIndex);
            Assert.Equal("", m_doc.PageSetup.DefaultPageSetup);
        }, deleteAlpha);
    }

    [Fact]
    public void Logo_OpensTheCompanysAddress () {
        // Mono hands a web address to xdg-open from the PATH; this one records what it is given.
        string bin = Path.Combine(Path.GetTempPath(), m_appName);
        // The opener script writes its first argument to this file.
        string opened = Path.Combine(bin, "opened");
        Directory.CreateDirectory(bin);
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chmod", "+x xdg-open") { WorkingDirectory = bin, UseShellExecute = false }).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        // Put first on PATH so this script is found before any system opener; the finally block
        // restores PATH.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try {
            Open(dialog => {
                try {
                    Raise(Find<Panel>(dialog, "panelGraphic"), "OnClick", EventArgs.Empty);
                } catch(TargetInvocationException e) {
                    // Some Mono builds (seen on arm64) cannot start any opener: the click still
                    // reaches Process.Start, which fails there.
                    Assert.IsType<Win32Exception>(e.InnerException);
                    Assert.Contains("Process.Start", e.InnerException.StackTrace);
                    return;
                }
                // The opener runs as a separate process, so the test waits up to 100 × 50 ms, five
                // seconds, for its file.
                for(int i = 0 ; i < 100 && !File.Exists(opened) ; i++)
                    System.Threading.Thread.Sleep(50);
                Assert.Equal(BrandManager.CompanyURL, File.ReadAllText(opened).Trim());
            });
        } finally {
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(bin, true);
        }
    }

    [Fact]
    public void Return_FormatsTheWidthAndHeight () {
        Open(dialog => {
            PageSetups(dialog).SelectedIndex = 1;
            Find<ComboBox>(dialog, "comboBoxPaperSize").SelectedIndex = 1;
            foreach(string name in new[] { "textBoxWidth", "textBoxHeight" }) {
                TextBox box = Find<TextBox>(dialog, name);
                box.Text = "8.5";
                // Any other key leaves the text as typed. Enter ('\r') is expected to format it
                // with two decimals, so 8.5 becomes 8.50.
                Raise(box, "OnKeyPress", new KeyPressEventArgs('a'));
                Assert.Equal("8.5", box.Text);
                Raise(box, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal("8.50", box.Text);
            }
        });
    }
}
