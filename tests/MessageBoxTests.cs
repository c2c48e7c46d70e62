/*
 * Drives LanlafenMessageBox as a user would. Each test opens a box on its own STA thread, waits
 * for the box to appear, checks its buttons, caption and icon, then presses a button or key and
 * checks what Show returns. ShowAndAnswer handles the threading and carries any failed assertion
 * back to the test thread. ButtonOf finds buttons and SameImage compares icons.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DotNetPluginCommon;
using Xunit;

namespace DotNetPluginCommon.Tests
{
    public class MessageBoxTests
    {
        /// <summary>
        /// Shows a box on a UI thread of its own and, once it is open, lets answer act on it as a
        /// user would.
        /// </summary>
        static DialogResult ShowAndAnswer(Func<DialogResult> show, Action<Form> answer)
        {
            // These are written on the UI thread and read only after Join returns, which orders
            // the writes before the reads.
            DialogResult result = DialogResult.None;
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                // A Windows Forms timer ticks on the UI thread through the message loop that the
                // modal Show runs, so the answer runs while Show is blocked; it checks every 50 ms
                // until a visible box exists.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.OfType<LanlafenMessageBox>().FirstOrDefault(f => f.Visible);
                    if (box == null)
                        return;
                    // Stopped before answering so the answer runs only once.
                    timer.Stop();
                    // A failed assertion closes the box so Show returns and the thread ends; the
                    // exception is kept so it can be rethrown on the test thread.
                    try { answer(box); }
                    catch (Exception ex) { failure = ex; box.Close(); }
                };
                timer.Start();
                result = show();
                timer.Dispose();
            });
            // Windows Forms and the clipboard need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // If nobody answers the box, the test fails after 30 seconds instead of hanging.
            Assert.True(ui.Join(TimeSpan.FromSeconds(30)), "the box was not answered");
            if (failure != null)
                throw failure;
            return result;
        }

        static Button ButtonOf(Form box, string name)
        {
            // Searches only the box's direct children; Single throws unless exactly one control
            // has the name.
            return (Button)box.Controls.Find(name, false).Single();
        }

        static bool SameImage(Image shown, Icon expected)
        {
            // Turns both images into bitmaps and compares them pixel by pixel; any difference in
            // size or in a pixel gives false.
            Bitmap a = new Bitmap(shown), b = expected.ToBitmap();
            if (a.Size != b.Size)
                return false;
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        /// <summary>
        /// The same three button controls serve every set: YesNoCancel and AbortRetryIgnore put
        /// their third answer on butRety, and AbortRetryIgnore answers Abort through butOK. For
        /// example, YesNoCancel with butRety pressed must show the No caption and return
        /// DialogResult.No.
        /// </summary>
        [Theory]
        [InlineData(MessageBoxButtons.OK, "butOK", "butOK", "تایید", DialogResult.OK)]
        [InlineData(MessageBoxButtons.OKCancel, "butOK butCancel", "butOK", "تایید", DialogResult.OK)]
        [InlineData(MessageBoxButtons.OKCancel, "butOK butCancel", "butCancel", "انصراف", DialogResult.Cancel)]
        [InlineData(MessageBoxButtons.RetryCancel, "butCancel butRety", "butCancel", "انصراف", DialogResult.Cancel)]
        [InlineData(MessageBoxButtons.RetryCancel, "butCancel butRety", "butRety", "تلاش مجدد", DialogResult.Retry)]
        [InlineData(MessageBoxButtons.YesNo, "butOK butCancel", "butOK", "بله", DialogResult.Yes)]
        [InlineData(MessageBoxButtons.YesNo, "butOK butCancel", "butCancel", "خیر", DialogResult.No)]
        [InlineData(MessageBoxButtons.YesNoCancel, "butOK butCancel butRety", "butOK", "بله", DialogResult.Yes)]
        [InlineData(MessageBoxButtons.YesNoCancel, "butOK butCancel butRety", "butCancel", "انصراف", DialogResult.Cancel)]
        [InlineData(MessageBoxButtons.YesNoCancel, "butOK butCancel butRety", "butRety", "خیر", DialogResult.No)]
        [InlineData(MessageBoxButtons.AbortRetryIgnore, "butOK butCancel butRety", "butOK", "توقف", DialogResult.Abort)]
        [InlineData(MessageBoxButtons.AbortRetryIgnore, "butOK butCancel butRety", "butCancel", "چشمپوشی", DialogResult.Ignore)]
        [InlineData(MessageBoxButtons.AbortRetryIgnore, "butOK butCancel butRety", "butRety", "تلاش مجدد", DialogResult.Retry)]
        public void EachButtonSetShowsItsButtonsAndReturnsTheirResults(MessageBoxButtons buttons, string visible, string pressed, string caption, DialogResult expected)
        {
            DialogResult result = ShowAndAnswer(() => LanlafenMessageBox.Show("پیام", "عنوان", buttons), box =>
            {
                // Names are listed in a fixed order, so RetryCancel reads as butCancel butRety
                // whatever the buttons' places on screen.
                string shown = string.Join(" ", new[] { "butOK", "butCancel", "butRety" }.Where(name => ButtonOf(box, name).Visible));
                Assert.Equal(visible, shown);
                Assert.Equal(caption, ButtonOf(box, pressed).Text);
                ButtonOf(box, pressed).PerformClick();
            });
            Assert.Equal(expected, result);
        }

        [Fact]
        public void EscapeAnswersWithTheCancelButtonsResult()
        {
            // Pressing the form's CancelButton, which is the button Escape triggers, must answer
            // No for YesNo.
            Assert.Equal(DialogResult.No, ShowAndAnswer(() => LanlafenMessageBox.Show("پیام", "عنوان", MessageBoxButtons.YesNo),
                box => ((Button)box.CancelButton).PerformClick()));
        }

        [Fact]
        public void MissingCaptionAndIconFallBackToErrorAndGivenOnesAreKept()
        {
            // Given only the message, the box falls back to its default caption and the Error
            // system icon.
            ShowAndAnswer(() => LanlafenMessageBox.Show("پیام"), box =>
            {
                Assert.Equal("خطا", box.Text);
                Assert.True(SameImage(box.Controls.OfType<PictureBox>().Single().Image, SystemIcons.Error));
                ButtonOf(box, "butOK").PerformClick();
            });
            // With null as the first argument, the caption and icon passed in are still kept.
            ShowAndAnswer(() => LanlafenMessageBox.Show(null, "پیام", "عنوان", MessageBoxButtons.OK, SystemIcons.Information), box =>
            {
                Assert.Equal("عنوان", box.Text);
                Assert.True(SameImage(box.Controls.OfType<PictureBox>().Single().Image, SystemIcons.Information));
                ButtonOf(box, "butOK").PerformClick();
            });
        }

        [Fact]
        public void CtrlCCopiesTheMessage()
        {
            string copied = null;
            ShowAndAnswer(() => LanlafenMessageBox.Show("متن پیام برای کپی", "عنوان"), box =>
            {
                // Cleared first so text left from earlier cannot pass the check.
                Clipboard.Clear();
                // OnKeyDown is protected, so it is called by reflection to send Ctrl+C without
                // real keyboard input; the clipboard works here because this runs on the STA
                // thread.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(box, new object[] { new KeyEventArgs(Keys.Control | Keys.C) });
                copied = Clipboard.GetText();
                ButtonOf(box, "butOK").PerformClick();
            });
            Assert.Equal("متن پیام برای کپی", copied);
        }
    }
}
