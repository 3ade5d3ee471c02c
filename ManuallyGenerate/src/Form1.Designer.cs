namespace ManuallyGenerate
{
    partial class Form1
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
            btnQuery = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // btnQuery
            // 
            btnQuery.Location = new System.Drawing.Point(197, 12);
            btnQuery.Name = "btnQuery";
            btnQuery.Size = new System.Drawing.Size(75, 23);
            btnQuery.TabIndex = 0;
            btnQuery.Text = "&Query";
            btnQuery.UseVisualStyleBackColor = true;
            btnQuery.Click += new System.EventHandler(btnQuery_Click);
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 262);
            Controls.Add(btnQuery);
            Name = "Form1";
            Text = "Form1";
            ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnQuery;
    }
}
