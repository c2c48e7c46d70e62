/*
 * A modal right-to-left message dialog built from a WinForms Form, used through static Show
 * overloads like MessageBox.Show. Show builds the form, which maps the MessageBoxButtons choice
 * onto three reused buttons (butOK, butCancel, butRety) by setting each button's DialogResult,
 * text and visibility. The chosen caption, message and icon are held in private properties until
 * the Load handler copies them into the title bar, label and picture box. The DialogResult of
 * whichever button closes the dialog is what Show returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DotNetPluginCommon.Properties;

namespace DotNetPluginCommon
{
    public class LanlafenMessageBox : Form
    {
        /// <summary>
        /// Null arguments get fallbacks: a null icon becomes SystemIcons.Error and a null caption
        /// becomes Resources.ErrorMessage. These values only reach the screen in the Load handler,
        /// so they must be set before ShowDialog is called.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string Msg, string Caption, MessageBoxButtons DialogButtons, Icon icon)
        {
            LanlafenMessageBox tmBox = new LanlafenMessageBox(Msg, Caption, DialogButtons, icon);
            tmBox._message = Msg;
            tmBox._caption = Caption;
            tmBox.SetButtonsDialogResult(DialogButtons);
            tmBox.SetButtonsText(DialogButtons);
            tmBox.SetButtonsApperance(DialogButtons);
            if (icon == null)
                tmBox._icon = SystemIcons.Error;
            else
                tmBox._icon = icon;
            if (Caption == null)
                tmBox._caption = Resources.ErrorMessage;
            // A modal form is not disposed when it closes, so it is disposed here.
            DialogResult result = tmBox.ShowDialog(owner);
            tmBox.Dispose();
            return result;
        }
        /// <summary>
        /// The shorter overloads pass null for the owner and icon, so the dialog gets no owner
        /// window and shows the error icon.
        /// </summary>
        public static DialogResult Show(string Msg, string Caption, MessageBoxButtons DialogButtons)
        {
            return Show(null, Msg, Caption, DialogButtons, null);
        }
        public static DialogResult Show(IWin32Window owner, string Msg, string Caption, MessageBoxButtons DialogButtons)
        {
            return Show(owner, Msg, Caption, DialogButtons, null);
        }
        public static DialogResult Show(string Msg, string Caption)
        {
            return Show(null, Msg, Caption, MessageBoxButtons.OK, null);
        }
        public static DialogResult Show(string Msg)
        {
            return Show(null, Msg, null, MessageBoxButtons.OK, null);
        }

        #region Private
        /// <summary>
        /// These three properties carry values from construction to LanlafenMessageBox_Load,
        /// because the controls are only filled when the form loads.
        /// </summary>
        private string _message { get; set; }
        private string _caption { get; set; }
        private Icon _icon { get; set; }
        /// <summary>
        /// The shorter private constructors chain to the four-argument constructor with OK buttons
        /// and a null icon.
        /// </summary>
        private LanlafenMessageBox(string Msg)
            : this(Msg, null, MessageBoxButtons.OK, null)
        {
        }
        private LanlafenMessageBox(string Msg, string Caption)
            : this(Msg, Caption, MessageBoxButtons.OK, null)
        {
        }
        private LanlafenMessageBox(string Msg, string Caption, MessageBoxButtons DialogButtons)
            : this(Msg, Caption, DialogButtons, null)
        {
        }
        private LanlafenMessageBox(string Msg, string Caption, MessageBoxButtons DialogButtons, Icon icon)
        {
            // InitializeComponent must run first, because the setup methods below write to the
            // buttons it creates.
            InitializeComponent();
            _message = Msg;
            _caption = Caption;
            SetButtonsDialogResult(DialogButtons);
            SetButtonsText(DialogButtons);
            SetButtonsApperance(DialogButtons);
            if (icon == null)
                this._icon = SystemIcons.Error;
            else
                this._icon = icon;
            if (Caption == null)
                _caption = Resources.ErrorMessage;
        }
        /// <summary>
        /// All three buttons are reset to None first, so any button not assigned for the chosen set
        /// does not close the dialog with a result. For example, YesNoCancel maps butOK to Yes,
        /// butCancel to Cancel and butRety to No.
        /// </summary>
        private void SetButtonsDialogResult(MessageBoxButtons DialogButtons)
        {
            butOK.DialogResult = DialogResult.None;
            butCancel.DialogResult = DialogResult.None;
            butRety.DialogResult = DialogResult.None;
            if (DialogButtons == MessageBoxButtons.OK)
                butOK.DialogResult = DialogResult.OK;
            if (DialogButtons == MessageBoxButtons.OKCancel)
            {
                butOK.DialogResult = DialogResult.OK;
                butCancel.DialogResult = DialogResult.Cancel;
            }
            if (DialogButtons == MessageBoxButtons.RetryCancel)
            {
                butCancel.DialogResult = DialogResult.Cancel;
                butRety.DialogResult = DialogResult.Retry;
            }
            if (DialogButtons == MessageBoxButtons.YesNo)
            {
                butOK.DialogResult = DialogResult.Yes;
                butCancel.DialogResult = DialogResult.No;
            }
            if (DialogButtons == MessageBoxButtons.YesNoCancel)
            {
                butOK.DialogResult = DialogResult.Yes;
                butCancel.DialogResult = DialogResult.Cancel;
                butRety.DialogResult = DialogResult.No;
            }
            if (DialogButtons == MessageBoxButtons.AbortRetryIgnore)
            {
                butOK.DialogResult = DialogResult.Abort;
                butCancel.DialogResult = DialogResult.Ignore;
                butRety.DialogResult = DialogResult.Retry;
            }
        }
        /// <summary>
        /// Default texts are set first. A MessageBoxButtons value matched by none of the branches
        /// keeps these defaults.
        /// </summary>
        private void SetButtonsText(MessageBoxButtons DialogButtons)
        {
            butOK.Text = "تایید";
            butCancel.Text = "انصراف";
            butRety.Text = "تلاش مجدد";

            if (DialogButtons == MessageBoxButtons.OK)
                butOK.Text = "تایید";
            if (DialogButtons == MessageBoxButtons.OKCancel)
            {
                butOK.Text = "تایید";
                butCancel.Text = "انصراف";
            }
            if (DialogButtons == MessageBoxButtons.RetryCancel)
            {
                butCancel.Text = "انصراف";
                butRety.Text = "تلاش مجدد";
            }
            if (DialogButtons == MessageBoxButtons.YesNo)
            {
                butOK.Text = "بله";
                butCancel.Text = "خیر";
            }
            if (DialogButtons == MessageBoxButtons.YesNoCancel)
            {
                butOK.Text = "بله";
                butCancel.Text = "انصراف";
                butRety.Text = "خیر";
            }
            if (DialogButtons == MessageBoxButtons.AbortRetryIgnore)
            {
                butOK.Text = "توقف";
                butCancel.Text = "چشمپوشی";
                butRety.Text = "تلاش مجدد";
            }
        }
        /// <summary>
        /// Every button is hidden first, then only the ones used by the set are shown. Only the OK
        /// case moves a button: butOK is centred by integer division, so a form 549 wide gives
        /// 549/2 - 75/2 = 274 - 37 = 237. Other sets keep the designer positions.
        /// </summary>
        private void SetButtonsApperance(MessageBoxButtons DialogButtons)
        {
            butOK.Hide();
            butCancel.Hide();
            butRety.Hide();
            if (DialogButtons == MessageBoxButtons.OK)
            {
                butOK.Show();
                butOK.Location = new Point(this.Width / 2 - butOK.Width / 2, butOK.Location.Y);
                return;
            }
            if (DialogButtons == MessageBoxButtons.OKCancel)
            {
                butOK.Show();
                butCancel.Show();
                return;
            }
            if (DialogButtons == MessageBoxButtons.RetryCancel)
            {
                butCancel.Show();
                butRety.Show();
                return;
            }
            if (DialogButtons == MessageBoxButtons.YesNo)
            {
                butOK.Show();
                butCancel.Show();
                return;
            }
            if (DialogButtons == MessageBoxButtons.YesNoCancel)
            {
                butOK.Show();
                butCancel.Show();
                butRety.Show();
                return;
            }
            if (DialogButtons == MessageBoxButtons.AbortRetryIgnore)
            {
                butOK.Show();
                butCancel.Show();
                butRety.Show();
                return;
            }
        }

        /// <summary>
        /// ToBitmap turns the Icon into an Image so the PictureBox can show it, centred by its
        /// CenterImage size mode.
        /// </summary>
        private void LanlafenMessageBox_Load(object sender, EventArgs e)
        {
            this.Text = _caption;
            labMessage.Text = _message;
            icon.Image = _icon.ToBitmap();
        }
        /// <summary>
        /// Close ends the modal loop. The result ShowDialog returns comes from the clicked button's
        /// DialogResult.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void butRety_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// KeyPreview is set to true in InitializeComponent, so the form sees Ctrl+C even when a
        /// button has focus. The message text is then copied to the clipboard.
        /// </summary>
        private void LanlafenMessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                Clipboard.SetText(labMessage.Text);
            }
        }
        #endregion

        #region Windows Form Designer generated code.
        private IContainer components;
        private Label labMessage;
        private Button butOK;
        private PictureBox icon;
        private Button butCancel;
        private Button butRety;

        /// <summary>
        /// components is only created by the designer when non-visual components exist. Because of
        /// this, it is checked for null before disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer sets AcceptButton to butOK and CancelButton to butCancel, so Enter clicks
        /// butOK and Escape clicks butCancel. It also sets TopMost, KeyPreview and right-to-left
        /// layout, and wires up the Load and KeyDown handlers. The DialogResult and Text values set
        /// here are overwritten by the Set methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.labMessage = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.icon = new System.Windows.Forms.PictureBox();
            this.butCancel = new System.Windows.Forms.Button();
            this.butRety = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.SuspendLayout();
            // 
            // labMessage
            // 
            this.labMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labMessage.Location = new System.Drawing.Point(7, 25);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(430, 49);
            this.labMessage.TabIndex = 0;
            this.labMessage.Text = "پیغام خطا";
            // 
            // butOK
            // 
            this.butOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(147, 78);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "تایید";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // icon
            // 
            this.icon.Location = new System.Drawing.Point(443, 12);
            this.icon.Name = "icon";
            this.icon.Size = new System.Drawing.Size(84, 64);
            this.icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.icon.TabIndex = 2;
            this.icon.TabStop = false;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(311, 78);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "انصراف";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butRety
            // 
            this.butRety.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butRety.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.butRety.Location = new System.Drawing.Point(229, 78);
            this.butRety.Name = "butRety";
            this.butRety.Size = new System.Drawing.Size(75, 23);
            this.butRety.TabIndex = 4;
            this.butRety.Text = "تلاش دوباره";
            this.butRety.UseVisualStyleBackColor = true;
            this.butRety.Click += new System.EventHandler(this.butRety_Click);
            // 
            // LanlafenMessageBox
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(533, 107);
            this.Controls.Add(this.butRety);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.icon);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.labMessage);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LanlafenMessageBox";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "خطا";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LanlafenMessageBox_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LanlafenMessageBox_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
