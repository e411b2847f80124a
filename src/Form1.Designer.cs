namespace EldaRia
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.ui_input_path = new System.Windows.Forms.TextBox();
            this.ui_btn_select_path = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ui_backup = new System.Windows.Forms.CheckBox();
            this.ui_btn_salva = new System.Windows.Forms.Button();
            this.ui_btn_annulla = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ui_port = new System.Windows.Forms.NumericUpDown();
            this.ui_npack = new System.Windows.Forms.NumericUpDown();
            this.ui_rpt = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.ui_port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ui_npack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ui_rpt)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ui_input_path
            // 
            resources.ApplyResources(this.ui_input_path, "ui_input_path");
            this.ui_input_path.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ui_input_path.Name = "ui_input_path";
            this.ui_input_path.Tag = "";
            // 
            // ui_btn_select_path
            // 
            resources.ApplyResources(this.ui_btn_select_path, "ui_btn_select_path");
            this.ui_btn_select_path.Name = "ui_btn_select_path";
            this.ui_btn_select_path.UseVisualStyleBackColor = true;
            this.ui_btn_select_path.Click += new System.EventHandler(this.OnClickBtnSelectPathXml);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ui_backup
            // 
            resources.ApplyResources(this.ui_backup, "ui_backup");
            this.ui_backup.Name = "ui_backup";
            this.ui_backup.UseVisualStyleBackColor = true;
            this.ui_backup.Click += new System.EventHandler(this.OnChangePath);
            // 
            // ui_btn_salva
            // 
            resources.ApplyResources(this.ui_btn_salva, "ui_btn_salva");
            this.ui_btn_salva.Name = "ui_btn_salva";
            this.ui_btn_salva.UseVisualStyleBackColor = true;
            this.ui_btn_salva.Click += new System.EventHandler(this.OnClickSalva);
            // 
            // ui_btn_annulla
            // 
            resources.ApplyResources(this.ui_btn_annulla, "ui_btn_annulla");
            this.ui_btn_annulla.Name = "ui_btn_annulla";
            this.ui_btn_annulla.UseVisualStyleBackColor = true;
            this.ui_btn_annulla.Click += new System.EventHandler(this.OnClickAnnulla);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.InitialDirectory = "c:\\";
            // 
            // ui_port
            // 
            resources.ApplyResources(this.ui_port, "ui_port");
            this.ui_port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ui_port.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.ui_port.Name = "ui_port";
            this.ui_port.Value = new decimal(new int[] {
            9229,
            0,
            0,
            0});
            // 
            // ui_npack
            // 
            resources.ApplyResources(this.ui_npack, "ui_npack");
            this.ui_npack.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.ui_npack.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ui_npack.Name = "ui_npack";
            this.ui_npack.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // ui_rpt
            // 
            resources.ApplyResources(this.ui_rpt, "ui_rpt");
            this.ui_rpt.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.ui_rpt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ui_rpt.Name = "ui_rpt";
            this.ui_rpt.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ui_rpt);
            this.Controls.Add(this.ui_npack);
            this.Controls.Add(this.ui_port);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ui_btn_annulla);
            this.Controls.Add(this.ui_btn_salva);
            this.Controls.Add(this.ui_backup);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ui_btn_select_path);
            this.Controls.Add(this.ui_input_path);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.SOLROTIAHubSvc_load);
            ((System.ComponentModel.ISupportInitialize)(this.ui_port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ui_npack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ui_rpt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ui_input_path;
        private System.Windows.Forms.Button ui_btn_select_path;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ui_backup;
        private System.Windows.Forms.Button ui_btn_salva;
        private System.Windows.Forms.Button ui_btn_annulla;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.NumericUpDown ui_port;
        private System.Windows.Forms.NumericUpDown ui_npack;
        private System.Windows.Forms.NumericUpDown ui_rpt;
    }
}
