/*
 * Builds a small single-sided design in memory and tests text elements in two ways. Designs makes
 * the design, saves it to text and reads it back, so tests can check what survives a save without
 * touching disk. TextDesignElementTests drive one text element through its own editing methods,
 * with no window. TextJobTests open a saved design in the program's one main window and work it as
 * a user would: the design panel's protected input handlers are called by reflection and keys go
 * through the screen's key handler. Each TextJobTests run gets its own temp folder and closes
 * every design when it ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Formatic.UserInterface;
using SolnoLix;
using Veldetro.PrintingComponent;
using Xunit;

namespace FormaticUI.Tests
{
    /// <summary>
    /// A single-sided (2A) design with its one print area, built as the template wizard's cover is.
    /// </summary>
    internal static class Designs
    {
        internal static PrintJobProfile NewDesign()
        {
            Template2A template = new Template2A();
            template.mName = "test";
            template.mType = TEMPLATE_TYPE.type_2A;
            template.mLength = 2000;
            template.mFrontWidth = 3000;
            PrintJobProfile design = new PrintJobProfile();
            design.setTemplate(template);
            design.setOrientation(ORIENTATION.OR_VERTICALSPINE);
            // createAvailablePrintArea reports failure by returning false; every helper below
            // reaches into the area it builds, so a failure stops here and not in a later index
            // lookup.
            Assert.True(design.createAvailablePrintArea());
            design.mApaObj.mCoverMaterialType = "Aluminium";
            // The layer type is taken from the first layer the design offers, so the value always
            // matches a layer the design has.
            design.mApaObj.mCoverLayerType = design.mApaObj.GetLayersList()[0].getName();
            return design;
        }

        internal static PrintArea Area(PrintJobProfile design)
        {
            // First side, its first layer, that layer's first print area. Tests that save and
            // reopen a design call this on the reopened one too, so both lookups reach the
            // matching area.
            return design.mApaObj.GetAllSides()[0].mLayersList[0].mPAreaList[0];
        }

        internal static TextDesignElement AddText(PrintArea area, string text, StringAlignment alignment)
        {
            // Each text starts Regular, generic sans serif, size 36. The style test relies on
            // this: characters it does not restyle must still read 36.
            TextDesignElement element = new TextDesignElement(area, text, FontStyle.Regular, FontFamily.GenericSansSerif, 36, alignment, area.mParent, false);
            // The frame starts 100 dots in and 50 below the area's y offset, and is 1200 by 400.
            // addDesignElement returns false when it refuses the element. The caret test depends
            // on this 400 height when it presses 399 dots below the top.
            Assert.True(area.addDesignElement(element, new Rectangle(100, area.yOffset + 50, 1200, 400)));
            return element;
        }

        internal static string Save(PrintJobProfile design)
        {
            // A StreamWriter built on a stream writes UTF-8 with no byte order mark, so the
            // decoded string starts with the file's first character.
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            design.getCSV(writer);
            // The writer buffers its output; without this flush the stream could lack the end of
            // the design when it is copied out.
            writer.Flush();
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        internal static PrintJobProfile Open(string file)
        {
            // This is the reverse of Save. Open(Save(design)) is a full write and read through the
            // design's stream constructor.
            return new PrintJobProfile(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(file))));
        }
    }

    /// <summary>
    /// Text editing rules checked on one element, driven by its own methods rather than by window
    /// events.
    /// </summary>
    public class TextDesignElementTests
    {
        private static TextDesignElement EditedText(string text)
        {
            TextDesignElement element = Designs.AddText(Designs.Area(Designs.NewDesign()), text, StringAlignment.Near);
            element.setEditMode(true);
            return element;
        }

        [Fact]
        public void BackspaceDeleteAndEnterJoinAndSplitLines()
        {
            TextDesignElement text = EditedText("ab\r\ncd");
            text.moveCursorUp();
            text.setAlignment(StringAlignment.Far);
            text.moveCursorDown();
            text.moveCursorHome();
            text.addChar('\b');
            Assert.Equal("abcd", text.getText());
            // Return splits "abcd" at the caret again. The new second line is expected to take
            // Far, the alignment of the line it was split from.
            text.addChar('\r');
            Assert.Equal("ab\r\ncd", text.getText());
            Assert.Equal(StringAlignment.Far, text.textLineData[1].textAlignment);
            text.moveCursorUp();
            text.moveCursorEnd();
            text.addChar((char)127);
            Assert.Equal("abcd", text.getText());
            text.addChar((char)127);
            text.moveCursorHome();
            text.addChar('\b');
            Assert.Equal("abd", text.getText());
        }

        [Fact]
        public void TypingReplacesASelectionAcrossLines()
        {
            // Trace: the caret starts at the end of "three". Up clamps it to the end of "two", and
            // Left moves it to "tw|o", where the selection starts. Up moves it to "on|e" and Right
            // to "one|". Typing X replaces the selection, from after "one" to before the final
            // "o", giving "oneXo".
            TextDesignElement text = EditedText("one\r\ntwo\r\nthree");
            text.moveCursorUp();
            text.moveCursorLeft();
            text.TextHighlight = true;
            text.moveCursorUp();
            text.TextHighlight = true;
            text.moveCursorRight();
            text.addChar('X');
            Assert.Equal("oneXo\r\nthree", text.getText());
        }

        [Fact]
        public void StylesGoToTheSelectionWhileEditingAndToTheWholeTextOtherwise()
        {
            TextDesignElement text = EditedText("abc");
            // In edit mode with nothing selected, bold changes no existing character. It only
            // styles what is typed next, so the new 'd' at index 3 is expected to be bold.
            text.toggleBold();
            Assert.All(text.textLineData[0].textData, d => Assert.Equal(FontStyle.Regular, d.selectedFontStyle));
            text.addChar('d');
            Assert.Equal(FontStyle.Bold, text.textLineData[0].textData[3].selectedFontStyle);

            text.moveCursorHome();
            // Home, then a highlighted move right, selects just the first character. The size
            // change reaches only index 0, and index 1 keeps the 36 set in AddText.
            text.TextHighlight = true;
            text.moveCursorRight();
            text.setFontSize(20);
            Assert.Equal(20, text.textLineData[0].textData[0].selectedFontSize);
            Assert.Equal(36, text.textLineData[0].textData[1].selectedFontSize);

            text.setEditMode(false);
            text.toggleItalic();
            // Out of edit mode, italic applies to every character. The test checks the Italic flag
            // with a bitwise AND because 'd' is Bold and Italic at once.
            Assert.All(text.textLineData[0].textData, d => Assert.True((d.selectedFontStyle & FontStyle.Italic) != 0));
        }

        [Fact]
        public void ReplacedTextPutBackGetsItsFontsAndAlignmentsBack()
        {
            TextDesignElement text = EditedText("ab\r\nc");
            text.setAlignment(StringAlignment.Center);
            text.moveCursorUp();
            text.TextHighlight = true;
            text.moveCursorRight();
            text.toggleUnderline();
            string before = text.getText();
            // "a much longer value" is 19 characters on one line. Index 1 is expected to keep the
            // underline, and index 18, past the old text, comes up Regular. Styles follow
            // character positions.
            text.replaceAllText("a much longer value");
            Assert.Equal(FontStyle.Underline, text.textLineData[0].textData[1].selectedFontStyle);
            Assert.Equal(FontStyle.Regular, text.textLineData[0].textData[18].selectedFontStyle);
            // Putting the old text back restores each character's style and each line's alignment
            // by position.
            text.replaceAllText(before);
            Assert.Equal(before, text.getText());
            Assert.Equal(FontStyle.Underline, text.textLineData[0].textData[1].selectedFontStyle);
            Assert.Equal(FontStyle.Regular, text.textLineData[0].textData[0].selectedFontStyle);
            Assert.Equal(StringAlignment.Center, text.textLineData[1].textAlignment);
        }

        [Fact]
        public void WideningForADataRowKeepsTheAlignedEdgeAndIsUndoneOnlyWhileFlagged()
        {
            // Far alignment means the right edge is the aligned one, so this case shows which edge
            // a widening must keep.
            TextDesignElement text = Designs.AddText(Designs.Area(Designs.NewDesign()), "ab", StringAlignment.Far);
            Rectangle frame = text.getLayoutRectangle();
            int before = text.getLineWidthForMultiPrint(text.linePosition);
            text.replaceAllText("abcdef");
            int after = text.getLineWidthForMultiPrint(text.linePosition);
            Assert.True(after > before);
            // Widening by after minus before is expected to keep the right edge and move the left
            // edge out. If the line grows by 40 dots, the frame is 40 wider and its Right is
            // unchanged.
            text.ExtendWidth(before, after);
            Assert.Equal(frame.Right, text.getLayoutRectangle().Right);
            Assert.Equal(frame.Width + after - before, text.getLayoutRectangle().Width);
            // With TextBoxWidthExtension unset, RevertLayoutSize leaves the widened frame alone.
            // Only once the flag is set does it restore the frame from before.
            text.RevertLayoutSize();
            Assert.NotEqual(frame, text.getLayoutRectangle());
            text.TextBoxWidthExtension = true;
            text.RevertLayoutSize();
            Assert.Equal(frame, text.getLayoutRectangle());
            // A line index past the last line is expected to measure 0 rather than throw.
            Assert.Equal(0, text.getLineWidthForMultiPrint(5));
        }

        [Fact]
        public void ACaretIsPlacedOnTheTextAndAPressBesideItIsOutside()
        {
            TextDesignElement text = EditedText("abc\r\nd");
            // Twenty dots below the top of the frame lies in the first line. Five dots short of
            // that line's measured width lies just inside the end of "abc".
            int y = text.getAbsYOffset() + 20;
            int x = text.getAbsXOffset() + text.getLineWidthForMultiPrint(0) - 5;
            Assert.False(text.isOutsideText(x, y));
            text.selectCharacterAt(x, y);
            Assert.Equal(0, text.linePosition);
            Assert.Equal(3, text.cursorPosition);
            // 1000 dots in is still inside the 1200-wide frame from AddText, but past the end of
            // "abc". The test expects it to count as outside the text, as is the point 399 dots
            // down.
            Assert.True(text.isOutsideText(text.getAbsXOffset() + 1000, y));
            Assert.True(text.isOutsideText(x, text.getAbsYOffset() + 399));
        }

        [Fact]
        public void AnEmptyTextIsDroppedWhenTheDesignIsRead()
        {
            PrintJobProfile design = Designs.NewDesign();
            Designs.AddText(Designs.Area(design), "", StringAlignment.Near);
            Designs.AddText(Designs.Area(design), "kept", StringAlignment.Near);
            // The empty text and "kept" are both written, and the design is read back through the
            // Save and Open round trip.
            PrintArea area = Designs.Area(Designs.Open(Designs.Save(design)));
            Assert.Single(area.designElements);
            Assert.Equal("kept", ((TextDesignElement)area.designElements[0]).getText());
        }

        [Fact]
        public void ABlockWithoutItsClosingBraceIsRefused()
        {
            PrintJobProfile design = Designs.NewDesign();
            TextDesignElement text = Designs.AddText(Designs.Area(design), "x", StringAlignment.Near);
            // getCSV with a null writer is used here for the element's block as a string.
            string block = text.getCSV(null);
            // Cutting at the last '}' drops the closing brace and anything after it. The line
            // break added below keeps the last remaining line whole.
            block = block.Substring(0, block.LastIndexOf('}'));
            StreamReader reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(block + "\r\n")));
            // The block's first line is read off first; the element constructor is expected to
            // start reading from the line after it.
            reader.ReadLine();
            Exception error = Assert.Throws<Exception>(() => new TextDesignElement(Designs.Area(design), reader));
            Assert.Contains("closing brace", error.Message);
        }

        [Fact]
        public void AMissingFontIsReplacedAsChosenAndAskedOnce()
        {
            PrintJobProfile design = Designs.NewDesign();
            Designs.AddText(Designs.Area(design), "ab", StringAlignment.Near);
            Designs.AddText(Designs.Area(design), "cd", StringAlignment.Near);
            // The test expects the saved file to hold font names URI-escaped. Replacing the
            // escaped sans-serif name makes every text in the file name a font that is not
            // installed.
            string file = Designs.Save(design).Replace(Uri.EscapeDataString(FontFamily.GenericSansSerif.Name), "No%20Such%20Font");
            string replacement = FontFamily.GenericSerif.Name;
            int asked = 0;
            // A Windows Forms timer ticks only while a message loop runs. Here that is the
            // missing-font dialog's modal loop inside Open, so the handler can pick the serif font
            // and press Replace.
            Timer dialogDriver = new Timer();
            dialogDriver.Interval = 50;
            dialogDriver.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is MissingFont && form.Visible)
                    {
                        // This counts each tick that finds the dialog visible. The expected total
                        // of 1 over two texts with the missing font shows that one answer serves
                        // the whole file.
                        asked++;
                        ((ComboBox)form.Controls["cbFontFamily"]).SelectedItem = replacement;
                        ((Button)form.Controls["btnReplace"]).PerformClick();
                    }
                }
            };
            dialogDriver.Start();
            PrintJobProfile opened = Designs.Open(file);
            dialogDriver.Stop();

            Assert.False(opened.mOpenFailed);
            Assert.Equal(1, asked);
            // The second text was not the one the dialog was shown for, so its font shows the
            // remembered choice being applied.
            TextDesignElement text = (TextDesignElement)Designs.Area(opened).designElements[1];
            Assert.Equal(replacement, text.textLineData[0].textData[0].selectedFont.Name);
            // The replacement list is expected to be empty once the open has finished, so a later
            // file starts with no remembered choices.
            Assert.Empty(TextDesignElement.mFontReplacementList);
        }
    }

    /// <summary>
    /// A design opened in the main window, edited on its design screen through the design panel's
    /// own mouse and key handlers and the screen's key and button handlers.
    /// </summary>
    public class TextJobTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder name.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "formatic-text-" + Guid.NewGuid().ToString("N"));
        private readonly StartUpScreen mMain;
        private readonly DesignPrintUI mScreen;
        private readonly DesignPanel mPanel;

        public TextJobTests()
        {
            Directory.CreateDirectory(mFolder);
            string path = Path.Combine(mFolder, "design.upf");
            // A new empty design is written out and opened through the main window, so every test
            // starts on a freshly loaded design screen.
            File.WriteAllText(path, Designs.Save(Designs.NewDesign()));
            mMain = TheProgram.MainWindow;
            mMain.OpenDesign(path);
            mScreen = mMain.navigatorObj.mFrmDesign;
            mPanel = mScreen.mPnlDesign;
        }

        public void Dispose()
        {
            // Every design is closed first, then the folder and the files the test saved in it are
            // deleted.
            TheProgram.CloseDesigns();
            Directory.Delete(mFolder, true);
        }

        private static void Raise(Control control, string handler, EventArgs e)
        {
            // The lookup is on Control, where OnMouseDown, OnKeyPress and the like are declared as
            // protected virtual methods. Invoke dispatches to the panel's overrides and raises its
            // events, as real input would.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        private void Press(Keys key)
        {
            // Keys that edit or move (arrows, Home, End, Delete, Back, Return, Ctrl+Z) go through
            // the screen's preview handler. Printable characters go through OnKeyPress in Type.
            mScreen.pnlDesign_PreviewKeyDown(mPanel, new PreviewKeyDownEventArgs(key));
        }

        private void Type(string text)
        {
            foreach (char c in text)
            {
                Raise(mPanel, "OnKeyPress", new KeyPressEventArgs(c));
            }
        }

        /// <summary>
        /// A press of the left button at a point of the design, in dots.
        /// </summary>
        private MouseEventArgs At(int x, int y, int clicks)
        {
            // Converts design dots to panel pixels: scale by the zoom, then add the ruler width
            // when rulers show and the manual scroll. With zoom 0.5, rulers 20 wide and no scroll,
            // x 300 becomes 170.
            float zoom = mPanel.getZoomRatio();
            int ruler = ApplicationProfile.mRuler ? mPanel.mRulersWidth : 0;
            return new MouseEventArgs(MouseButtons.Left, clicks, (int)(x * zoom) + ruler + mPanel.getManualScrollPositionX(), (int)(y * zoom) + ruler + mPanel.getManualScrollPositionY(), 0);
        }

        /// <summary>
        /// The text tool, then a click in the print area.
        /// </summary>
        private TextDesignElement AddText()
        {
            // With the text tool on, a single click 100 dots in and 50 down from the print area's
            // origin is expected to make a text and leave the panel in EDIT_TEXT with it selected.
            mScreen.btnAddText_Click(null, null);
            PrintArea area = Designs.Area(mMain.navigatorObj.mTabData.mJobProfile);
            MouseEventArgs click = At(area.getAbsXOffset(DEPTH_LEVEL.APA) + 100, area.getAbsYOffset(DEPTH_LEVEL.APA) + 50, 1);
            Raise(mPanel, "OnMouseDown", click);
            // Down and up are both raised, because a click without its release would leave the
            // panel mid-press.
            Raise(mPanel, "OnMouseUp", click);
            Assert.Equal(DESIGN_MODE.EDIT_TEXT, mPanel.getMode());
            return (TextDesignElement)mPanel.mSelectedElements[0];
        }

        [Fact]
        public void TypeStylePartMoveTheCaretEditAndUndo()
        {
            TextDesignElement text = AddText();
            Type("Hello");
            // Trace: after "Hello", two Shift+Left select "lo". Bold styles those two. Home and
            // Delete remove the H, giving "ello". J gives "Jello". End and Back remove the bold
            // 'o', giving "Jell", and Return then x give "Jell\r\nx".
            Press(Keys.Shift | Keys.Left);
            Press(Keys.Shift | Keys.Left);
            Raise(mScreen.btnBold, "OnClick", EventArgs.Empty);
            Press(Keys.Home);
            Press(Keys.Delete);
            Type("J");
            Press(Keys.End);
            Press(Keys.Back);
            Press(Keys.Return);
            Type("x");
            Assert.Equal("Jell\r\nx", text.getText());

            // Each of the last two edits, Return and typing x, is expected to be one undo step.
            // Two undos bring the text back to "Jell", whose last character is the bold 'l'.
            Press(Keys.Control | Keys.Z);
            Press(Keys.Control | Keys.Z);
            Assert.Equal("Jell", text.getText());
            List<TextDesignElement.TextDetails> chars = text.textLineData[0].textData;
            Assert.Equal(new[] { FontStyle.Regular, FontStyle.Regular, FontStyle.Regular, FontStyle.Bold },
                chars.ConvertAll(d => d.selectedFontStyle).ToArray());
        }

        [Fact]
        public void ADesignWithATextAndAnImageSavedAndOpenedAgainHoldsTheSame()
        {
            TextDesignElement text = AddText();
            // The comma tests that text which has the CSV format's separator in it reads back
            // unchanged.
            Type("Name, 1");
            Bitmap picture = new Bitmap(40, 20);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 5, 5, 10, 10);
            }
            PrintArea area = Designs.Area(mMain.navigatorObj.mTabData.mJobProfile);
            mPanel.addImageToDesign(picture, picture, 20, 40, area.getAbsXOffset(DEPTH_LEVEL.APA) + 1200, area.getAbsYOffset(DEPTH_LEVEL.APA) + 60);

            // Every element is unselected before the save, so the saved design holds only what was
            // placed.
            mPanel.unselectAllElements();
            Navigator design = mMain.navigatorObj;
            string path = Path.Combine(mFolder, "saved.upf");
            design.mTabData.mSavedFileName = path;
            Assert.True(design.saveFile(false));
            // These are the elements in memory at save time; the reopened file is compared against
            // them pairwise, so their order must also survive.
            List<DesignElement> saved = Designs.Area(design.mTabData.mJobProfile).designElements;
            List<DesignElement> opened;
            TheProgram.CloseDesigns();
            mMain.OpenDesign(path);
            opened = Designs.Area(mMain.navigatorObj.mTabData.mJobProfile).designElements;
            Assert.Equal(2, opened.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(saved[i].GetType(), opened[i].GetType());
                Assert.Equal(saved[i].getLayoutRectangle(), opened[i].getLayoutRectangle());
                // Matching CSV blocks show that every saved field read back the same.
                Assert.Equal(saved[i].getCSV(null), opened[i].getCSV(null));
            }
            Assert.Equal("Name, 1", ((TextDesignElement)opened[0]).getText());
        }

        [Fact]
        public void ADoubleClickedImageTakesTheAspectRatioTypedInItsDialog()
        {
            // The layer window settles on the opened design first, as it has before a user's clicks.
            MainWindowTests.Pump(() => false, 1);
            PrintArea area = Designs.Area(mMain.navigatorObj.mTabData.mJobProfile);
            MouseEventArgs click = At(area.getAbsXOffset(DEPTH_LEVEL.APA) + 50, area.getAbsYOffset(DEPTH_LEVEL.APA) + 20, 1);
            Raise(mPanel, "OnMouseDown", click);
            Raise(mPanel, "OnMouseUp", click);
            Bitmap picture = new Bitmap(600, 300);
            // A 600 by 300 picture is added, which gives the aspect-ratio step below a 2:1 start.
            mPanel.addImageToDesign(picture, picture, 300, 600, area.getAbsXOffset(DEPTH_LEVEL.APA) + 100, area.getAbsYOffset(DEPTH_LEVEL.APA) + 50);
            ImageDesignElement image = (ImageDesignElement)mPanel.mSelectedElements[0];
            // The timer is set up before the double click because the dialog runs modally and the
            // double click does not return until it closes.
            MainWindowTests.WhenShown("ImageThresholding", form =>
            {
                ((CheckBox)MainWindowTests.Field(form, "chkAspectRatio")).Checked = true;
                ((Control)MainWindowTests.Field(form, "txtAspectRatio")).Text = "16:09";
                // Setting Text in code does not raise Leave, so the handler that reads the typed
                // ratio is called directly.
                MainWindowTests.Call(form, "txtAspectRatio_Leave", null, null);
                ((Button)MainWindowTests.Field(form, "btnOk")).PerformClick();
            });
            // Three hundred and 150 dots in is the centre of the 600 by 300 image.
            Raise(mPanel, "OnMouseDoubleClick", At(image.getAbsXOffset() + 300, image.getAbsYOffset() + 150, 2));

            // 600 by 300 dots at 16:09 keeps the width and takes the height from it: 337 dots.
            Assert.Equal(600, image.getWidth());
            // 600 × 9 / 16 is 337.5, so the range allows rounding either way.
            Assert.InRange(image.getHeight(), 336, 338);
        }

        [Fact]
        public void ATextDrawnForPrintGivesBlackDotsWhereItsCharactersAre()
        {
            TextDesignElement text = AddText();
            Type("I");
            Rectangle frame = text.getLayoutRectangle();
            int width = text.getLineWidthForMultiPrint(0);
            // The test expects the print image to share the design frame's coordinates, since it
            // compares pixels directly with the frame.
            Bitmap print = Designs.Area(mMain.navigatorObj.mTabData.mJobProfile).getPrintAreaImageForPrinting();

            int inside = 0, outside = 0;
            for (int y = 0; y < print.Height; y++)
            {
                for (int x = 0; x < print.Width; x++)
                {
                    // The print renderer makes a dot of each pixel darker than 150 in all colours.
                    Color dot = print.GetPixel(x, y);
                    if (dot.R < 150 && dot.G < 150 && dot.B < 150)
                    {
                        // Inside means within the frame's top and bottom and no further right than
                        // the width of the typed line; x is inclusive at both ends and y exclusive
                        // at the bottom.
                        if (x >= frame.X && x <= frame.X + width && y >= frame.Y && y < frame.Bottom) inside++; else outside++;
                    }
                }
            }
            // More than 500 dark pixels shows the "I" was drawn; none outside shows nothing else
            // was.
            Assert.True(inside > 500);
            Assert.Equal(0, outside);
        }
    }
}
