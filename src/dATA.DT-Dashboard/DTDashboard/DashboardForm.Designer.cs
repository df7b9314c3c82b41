namespace DTDashboard
{
    partial class DashboardForm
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
            this.StartButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.PortNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BrowerButton = new System.Windows.Forms.Button();
            this.DataFolderTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.DataStatTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CreateButton = new System.Windows.Forms.Button();
            this.RepoFolderTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ProjectFileTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // StartButton
            // 
            this.StartButton.Enabled = false;
            this.StartButton.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartButton.Location = new System.Drawing.Point(157, 146);
            this.StartButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(99, 26);
            this.StartButton.TabIndex = 5;
            this.StartButton.Text = "Start Server";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.ServerStart_Click);
            // 
            // StopButton
            // 
            this.StopButton.Enabled = false;
            this.StopButton.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StopButton.Location = new System.Drawing.Point(262, 146);
            this.StopButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(99, 26);
            this.StopButton.TabIndex = 6;
            this.StopButton.Text = "Stop Server";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.ServerStop_Click);
            // 
            // PortNumber
            // 
            this.PortNumber.Enabled = false;
            this.PortNumber.Location = new System.Drawing.Point(82, 149);
            this.PortNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PortNumber.Name = "PortNumber";
            this.PortNumber.Size = new System.Drawing.Size(69, 23);
            this.PortNumber.TabIndex = 4;
            this.PortNumber.Text = "8081";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 15);
            this.label1.TabIndex = 6;
            this.label1.Text = "Port No.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.BrowerButton);
            this.groupBox1.Controls.Add(this.DataFolderTextBox);
            this.groupBox1.Controls.Add(this.StopButton);
            this.groupBox1.Controls.Add(this.StartButton);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.PortNumber);
            this.groupBox1.Controls.Add(this.DataStatTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.CreateButton);
            this.groupBox1.Controls.Add(this.RepoFolderTextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ProjectFileTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(484, 184);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Server Setting";
            // 
            // BrowerButton
            // 
            this.BrowerButton.Enabled = false;
            this.BrowerButton.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BrowerButton.Location = new System.Drawing.Point(367, 146);
            this.BrowerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BrowerButton.Name = "BrowerButton";
            this.BrowerButton.Size = new System.Drawing.Size(99, 26);
            this.BrowerButton.TabIndex = 13;
            this.BrowerButton.Text = "Start Browser";
            this.BrowerButton.UseVisualStyleBackColor = true;
            this.BrowerButton.Click += new System.EventHandler(this.StartBrowser_Click);
            // 
            // DataFolderTextBox
            // 
            this.DataFolderTextBox.Location = new System.Drawing.Point(82, 118);
            this.DataFolderTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DataFolderTextBox.Name = "DataFolderTextBox";
            this.DataFolderTextBox.ReadOnly = true;
            this.DataFolderTextBox.Size = new System.Drawing.Size(396, 23);
            this.DataFolderTextBox.TabIndex = 12;
            this.DataFolderTextBox.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 15);
            this.label5.TabIndex = 5;
            this.label5.Text = "Data Folder";
            // 
            // DataStatTextBox
            // 
            this.DataStatTextBox.Location = new System.Drawing.Point(82, 87);
            this.DataStatTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DataStatTextBox.Name = "DataStatTextBox";
            this.DataStatTextBox.ReadOnly = true;
            this.DataStatTextBox.Size = new System.Drawing.Size(101, 23);
            this.DataStatTextBox.TabIndex = 11;
            this.DataStatTextBox.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "Contents";
            // 
            // CreateButton
            // 
            this.CreateButton.Enabled = false;
            this.CreateButton.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CreateButton.Location = new System.Drawing.Point(189, 85);
            this.CreateButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CreateButton.Name = "CreateButton";
            this.CreateButton.Size = new System.Drawing.Size(50, 26);
            this.CreateButton.TabIndex = 3;
            this.CreateButton.Text = "Create";
            this.CreateButton.UseVisualStyleBackColor = true;
            this.CreateButton.Click += new System.EventHandler(this.CreateData_Click);
            // 
            // RepoFolderTextBox
            // 
            this.RepoFolderTextBox.Location = new System.Drawing.Point(82, 55);
            this.RepoFolderTextBox.Name = "RepoFolderTextBox";
            this.RepoFolderTextBox.ReadOnly = true;
            this.RepoFolderTextBox.Size = new System.Drawing.Size(396, 23);
            this.RepoFolderTextBox.TabIndex = 1;
            this.RepoFolderTextBox.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "Repo Folder";
            // 
            // ProjectFileTextBox
            // 
            this.ProjectFileTextBox.Location = new System.Drawing.Point(82, 25);
            this.ProjectFileTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProjectFileTextBox.Name = "ProjectFileTextBox";
            this.ProjectFileTextBox.ReadOnly = true;
            this.ProjectFileTextBox.Size = new System.Drawing.Size(396, 23);
            this.ProjectFileTextBox.TabIndex = 1;
            this.ProjectFileTextBox.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Project File";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.StatusLabel);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(6, 198);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(484, 116);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Status";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(6, 20);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(472, 90);
            this.StatusLabel.TabIndex = 16;
            // 
            // DashboardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 319);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DashboardForm";
            this.Text = "DT-Dashboard Setting";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.TextBox PortNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ProjectFileTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox RepoFolderTextBox;
        private System.Windows.Forms.Button CreateButton;
        private System.Windows.Forms.TextBox DataStatTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox DataFolderTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button BrowerButton;
        private System.Windows.Forms.Label StatusLabel;
    }
}
