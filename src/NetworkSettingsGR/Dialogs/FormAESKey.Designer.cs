namespace NetworkSettingsGR.Dialogs
{
    partial class FormAESKey
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAESKey));
            this.txtAES = new System.Windows.Forms.TextBox();
            this.lblAESKey = new System.Windows.Forms.Label();
            this.btnConfirmReg = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtVATNr = new System.Windows.Forms.TextBox();
            this.lblVAT = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtAES
            // 
            this.txtAES.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtAES.Location = new System.Drawing.Point(10, 87);
            this.txtAES.MaxLength = 64;
            this.txtAES.Name = "txtAES";
            this.txtAES.Size = new System.Drawing.Size(470, 23);
            this.txtAES.TabIndex = 0;
            // 
            // lblAESKey
            // 
            this.lblAESKey.AutoSize = true;
            this.lblAESKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAESKey.Location = new System.Drawing.Point(7, 66);
            this.lblAESKey.Name = "lblAESKey";
            this.lblAESKey.Size = new System.Drawing.Size(53, 15);
            this.lblAESKey.TabIndex = 1;
            this.lblAESKey.Text = "AES Key";
            // 
            // btnConfirmReg
            // 
            this.btnConfirmReg.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnConfirmReg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirmReg.Font = new System.Drawing.Font("Arial", 10F);
            this.btnConfirmReg.Location = new System.Drawing.Point(256, 130);
            this.btnConfirmReg.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfirmReg.Name = "btnConfirmReg";
            this.btnConfirmReg.Size = new System.Drawing.Size(105, 27);
            this.btnConfirmReg.TabIndex = 18;
            this.btnConfirmReg.Text = "Save";
            this.btnConfirmReg.UseVisualStyleBackColor = true;
            this.btnConfirmReg.Click += new System.EventHandler(this.btnConfirmReg_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 10F);
            this.btnCancel.Location = new System.Drawing.Point(375, 130);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 27);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtVATNr
            // 
            this.txtVATNr.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtVATNr.Location = new System.Drawing.Point(10, 28);
            this.txtVATNr.MaxLength = 9;
            this.txtVATNr.Name = "txtVATNr";
            this.txtVATNr.Size = new System.Drawing.Size(470, 23);
            this.txtVATNr.TabIndex = 20;
            // 
            // lblVAT
            // 
            this.lblVAT.AutoSize = true;
            this.lblVAT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblVAT.Location = new System.Drawing.Point(7, 9);
            this.lblVAT.Name = "lblVAT";
            this.lblVAT.Size = new System.Drawing.Size(76, 15);
            this.lblVAT.TabIndex = 21;
            this.lblVAT.Text = "VAT Number";
            // 
            // FormAESKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(490, 167);
            this.Controls.Add(this.lblVAT);
            this.Controls.Add(this.txtVATNr);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirmReg);
            this.Controls.Add(this.lblAESKey);
            this.Controls.Add(this.txtAES);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAESKey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAESKey_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtAES;
        private System.Windows.Forms.Label lblAESKey;
        private System.Windows.Forms.Button btnConfirmReg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtVATNr;
        private System.Windows.Forms.Label lblVAT;
    }
}
