namespace bradaTro
{
    partial class frmReader
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReader));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.objProgressBar = new System.Windows.Forms.ProgressBar();
            this.objTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(140, 45);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "Отмена";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // objProgressBar
            // 
            this.objProgressBar.Location = new System.Drawing.Point(12, 12);
            this.objProgressBar.Maximum = 50;
            this.objProgressBar.Name = "objProgressBar";
            this.objProgressBar.Size = new System.Drawing.Size(335, 23);
            this.objProgressBar.TabIndex = 1;
            // 
            // objTimer
            // 
            this.objTimer.Tick += new System.EventHandler(this.objTimer_Tick);
            // 
            // frmReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 80);
            this.Controls.Add(this.objProgressBar);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ожидание данных...";
            this.Load += new System.EventHandler(this.frmReader_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReader_FormClosing);
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.ProgressBar objProgressBar;
        private System.Windows.Forms.Timer objTimer;
    }
}
