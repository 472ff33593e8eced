namespace PDialog
{
    partial class ProgressDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
            this.lbl_operation = new System.Windows.Forms.Label();
            this.progress_bar = new System.Windows.Forms.ProgressBar();
            this.btn_stop_execute = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_operation
            // 
            this.lbl_operation.AutoSize = true;
            this.lbl_operation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbl_operation.Location = new System.Drawing.Point(8, 8);
            this.lbl_operation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_operation.Name = "lbl_operation";
            this.lbl_operation.Size = new System.Drawing.Size(91, 26);
            this.lbl_operation.TabIndex = 0;
            this.lbl_operation.Text = "Demo operation...\r\nDemo operation...";
            // 
            // progress_bar
            // 
            this.progress_bar.Location = new System.Drawing.Point(11, 43);
            this.progress_bar.Margin = new System.Windows.Forms.Padding(2);
            this.progress_bar.MarqueeAnimationSpeed = 45;
            this.progress_bar.Name = "progress_bar";
            this.progress_bar.Size = new System.Drawing.Size(429, 23);
            this.progress_bar.Step = 1;
            this.progress_bar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progress_bar.TabIndex = 1;
            // 
            // btn_stop_execute
            // 
            this.btn_stop_execute.FlatAppearance.BorderSize = 0;
            this.btn_stop_execute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_stop_execute.Location = new System.Drawing.Point(11, 74);
            this.btn_stop_execute.Name = "btn_stop_execute";
            this.btn_stop_execute.Size = new System.Drawing.Size(429, 28);
            this.btn_stop_execute.TabIndex = 4;
            this.btn_stop_execute.Text = "Stop";
            this.btn_stop_execute.UseVisualStyleBackColor = true;
            this.btn_stop_execute.Click += new System.EventHandler(this.btn_stop_execute_Click);
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(451, 113);
            this.Controls.Add(this.btn_stop_execute);
            this.Controls.Add(this.progress_bar);
            this.Controls.Add(this.lbl_operation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Demo title";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressDialog_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProgressDialog_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_operation;
        private System.Windows.Forms.ProgressBar progress_bar;
        private System.Windows.Forms.Button btn_stop_execute;
    }
}
