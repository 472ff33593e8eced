/*
 * Collects or shows a VAT number and an AES key in a small dialog that opens modally over a dimmed
 * copy of the main form. Each ShowAESKeyForm overload fills and translates the fields, shows a
 * borderless semi-transparent instance of this class over MainForm.mainForm, opens the dialog with
 * that overlay as owner, and closes the overlay when the dialog returns. In the editable variant,
 * Save validates the input and sets dRes, and dRes decides what is returned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NetworkSettingsGR.Dialogs
{
    public partial class FormAESKey : Form
    {
        #region Variables

        /// <summary>
        /// Stays Cancel unless Save passes every check, so closing through the title bar counts as
        /// a cancel.
        /// </summary>
        public DialogResult dRes = DialogResult.Cancel;

        #endregion

        #region Form description

        public FormAESKey()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overlay constructor: it skips InitializeComponent, so this instance has none of the
        /// dialog's controls and only dims the parent's client area.
        /// </summary>
        private FormAESKey(Form parent)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.Black;
            this.Opacity = 0.35; // You can set it from 0.0 to 1.0, where 0.0 fully transparent and 1.0 fully opaqued

            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = parent.ClientSize;
            // PointToScreen(Point.Empty) gives the screen position of the parent's client-area
            // corner, so the overlay covers the client area but not the title bar.
            Location = parent.PointToScreen(Point.Empty);
            parent.Move += AdjustPosition;
            parent.SizeChanged += AdjustPosition;
            // Detaching the handlers on close stops the parent from calling AdjustPosition on
            // overlays that are already closed.
            FormClosed += (s, e) => { parent.Move -= AdjustPosition; parent.SizeChanged -= AdjustPosition; };
        }

        private void AdjustPosition(object sender, EventArgs e)
        {
            var parent = sender as Form;
            Location = parent.PointToScreen(Point.Empty);
            ClientSize = parent.ClientSize;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Показва формата за въвеждане на AES ключ
        /// </summary>
        public VATAndAESKeyRes ShowAESKeyForm(string vat)
        {
            txtVATNr.Text = vat;

            txtAES.Text = "";

            lblAESKey.Text = "AES Key".Tr();
            lblVAT.Text = lblVAT.Text.Tr();

            btnCancel.Text = btnCancel.Text.Tr();
            btnConfirmReg.Text = btnConfirmReg.Text.Tr();
            
            // The overlay is shown first so the dialog opens on top of it; ShowDialog blocks until
            // this form closes.
            Form parent = MainForm.mainForm;
            FormAESKey fs = new FormAESKey(parent);
            fs.MdiParent = parent.MdiParent;
            fs.Show(parent);

            ShowDialog(fs);

            fs.Close();

            // Only an OK result carries the text box values; any other result gives empty strings
            // in every field.
            return new VATAndAESKeyRes() { vatNumber = (dRes == DialogResult.OK)?txtVATNr.Text:"",
                CommunicationAESKey = (dRes == DialogResult.OK)?txtAES.Text:"",
                ManufacturersAESKey = (dRes == DialogResult.OK) ? new string('0', 64) :""
            };
        }

        /// <summary>
        /// Показва ДДС номера и AES ключа само за четене
        /// </summary>
        public void ShowAESKeyForm(string vat, string aes_key)
        {
            txtVATNr.Text = vat;
            txtVATNr.ReadOnly = true;

            txtAES.Text = aes_key;
            txtAES.ReadOnly = true;
            txtAES.SelectionStart = txtAES.Text.Length;

            lblVAT.Text = lblVAT.Text.Tr();
            lblAESKey.Text = "Communication AES Key".Tr();

            btnConfirmReg.Visible = false;
            btnCancel.Visible = false;

            int new_size_w = Size.Width;
            // Hides the button row by reducing the height by the button height plus 15, which is
            // 27 + 15 = 42 with the designer sizes.
            int new_size_h = Size.Height - btnConfirmReg.Size.Height - 15;

            this.Size = new Size(new_size_w, new_size_h);
            CenterToParent();

            Form parent = MainForm.mainForm;
            FormAESKey fs = new FormAESKey(parent);
            fs.MdiParent = parent.MdiParent;
            fs.Show(parent);

            ShowDialog(fs);

            fs.Close();
        }

        #endregion

        #region Events

        private void btnConfirmReg_Click(object sender, EventArgs e)
        {
            // Each failed check warns and returns without closing, so the user can correct the
            // input and press Save again.
            var cur_vat = Helper.trimChars(txtVATNr.Text);

            if (String.IsNullOrEmpty(cur_vat))
            {
                Helper.Warn("Please enter VAT Number!".Tr());
                return;
            }

            // Because the designer sets MaxLength to 9, typed input passes only at exactly nine
            // characters; the key check below works the same way with 64.
            if (cur_vat.Length < 9)
            {
                Helper.Warn("The VAT number should be 9 symbols".Tr());
                return;
            }

            var cur_aes = Helper.trimChars(txtAES.Text);

            if (String.IsNullOrEmpty(cur_aes))
            {
                Helper.Warn("Please enter AES Key!".Tr());
                return;
            }

            if (cur_aes.Length < 64)
            {
                Helper.Warn("The AES Key should be 64 symbols.".Tr());
                return;
            }

            // This is the only place dRes becomes OK, and it is reached only when both values
            // pass.
            dRes = DialogResult.OK;

            Close();
        }

        private void FormAESKey_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            dRes = DialogResult.Cancel;

            Close();
        }
    }
}
