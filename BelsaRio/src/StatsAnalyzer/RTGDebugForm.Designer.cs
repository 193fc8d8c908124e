namespace BelsaRio.StatsAnalyzer
{
    partial class RTGDebugForm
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
            this.textboxRTGDebug = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textboxRTGDebug
            // 
            this.textboxRTGDebug.BackColor = System.Drawing.Color.White;
            this.textboxRTGDebug.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textboxRTGDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textboxRTGDebug.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textboxRTGDebug.Location = new System.Drawing.Point(0, 0);
            this.textboxRTGDebug.Multiline = true;
            this.textboxRTGDebug.Name = "textboxRTGDebug";
            this.textboxRTGDebug.ReadOnly = true;
            this.textboxRTGDebug.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textboxRTGDebug.Size = new System.Drawing.Size(420, 258);
            this.textboxRTGDebug.TabIndex = 0;
            // 
            // RTGDebugForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 258);
            this.Controls.Add(this.textboxRTGDebug);
            this.Name = "RTGDebugForm";
            this.Text = "RTGDebugUI";
            this.Load += new System.EventHandler(this.RTGDebugForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textboxRTGDebug;
    }
}
