namespace OpenProtocolTester
{
    partial class LogForm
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
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnClearMessageLog = new System.Windows.Forms.Button();
            this.listViewLog = new System.Windows.Forms.ListView();
            this.Seq = new System.Windows.Forms.ColumnHeader();
            this.Time = new System.Windows.Forms.ColumnHeader();
            this.Direction = new System.Windows.Forms.ColumnHeader();
            this.Length = new System.Windows.Forms.ColumnHeader();
            this.Mid = new System.Windows.Forms.ColumnHeader();
            this.Rev = new System.Windows.Forms.ColumnHeader();
            this.Content = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pgDetails = new System.Windows.Forms.PropertyGrid();
            this.rtHexView = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSaveMessageXML = new System.Windows.Forms.Button();
            this.numHistoryDepth = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.chkLogKeepAlive = new System.Windows.Forms.CheckBox();
            this.btnSaveMessage = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClearTextLog = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialogXML = new System.Windows.Forms.SaveFileDialog();
            this.RoundTrip = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHistoryDepth)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(707, 446);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.Size = new System.Drawing.Size(394, 184);
            this.txtLog.TabIndex = 0;
            // 
            // btnClearMessageLog
            // 
            this.btnClearMessageLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearMessageLog.Location = new System.Drawing.Point(626, 3);
            this.btnClearMessageLog.Name = "btnClearMessageLog";
            this.btnClearMessageLog.Size = new System.Drawing.Size(75, 23);
            this.btnClearMessageLog.TabIndex = 1;
            this.btnClearMessageLog.Text = "Clear";
            this.btnClearMessageLog.UseVisualStyleBackColor = true;
            this.btnClearMessageLog.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // listViewLog
            // 
            this.listViewLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Seq,
            this.Time,
            this.Direction,
            this.Length,
            this.Mid,
            this.Rev,
            this.Content,
            this.RoundTrip});
            this.listViewLog.FullRowSelect = true;
            this.listViewLog.GridLines = true;
            this.listViewLog.HideSelection = false;
            this.listViewLog.Location = new System.Drawing.Point(3, 3);
            this.listViewLog.MultiSelect = false;
            this.listViewLog.Name = "listViewLog";
            this.listViewLog.Size = new System.Drawing.Size(698, 437);
            this.listViewLog.TabIndex = 2;
            this.listViewLog.UseCompatibleStateImageBehavior = false;
            this.listViewLog.View = System.Windows.Forms.View.Details;
            this.listViewLog.SelectedIndexChanged += new System.EventHandler(this.listViewLog_SelectedIndexChanged);
            // 
            // Seq
            // 
            this.Seq.Text = "Seq";
            this.Seq.Width = 40;
            // 
            // Time
            // 
            this.Time.Text = "Time";
            this.Time.Width = 80;
            // 
            // Direction
            // 
            this.Direction.Text = "Direction";
            // 
            // Length
            // 
            this.Length.Text = "Length";
            this.Length.Width = 45;
            // 
            // Mid
            // 
            this.Mid.Text = "MID";
            this.Mid.Width = 40;
            // 
            // Rev
            // 
            this.Rev.Text = "Rev";
            this.Rev.Width = 40;
            // 
            // Content
            // 
            this.Content.Text = "Content";
            this.Content.Width = 315;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tableLayoutPanel1.Controls.Add(this.pgDetails, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.listViewLog, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtLog, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.rtHexView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1104, 662);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // pgDetails
            // 
            this.pgDetails.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.pgDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgDetails.Location = new System.Drawing.Point(707, 3);
            this.pgDetails.Name = "pgDetails";
            this.pgDetails.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgDetails.Size = new System.Drawing.Size(394, 437);
            this.pgDetails.TabIndex = 3;
            this.pgDetails.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.pgDetails_SelectedGridItemChanged);
            this.pgDetails.SelectedObjectsChanged += new System.EventHandler(this.pgDetails_SelectedObjectsChanged);
            // 
            // rtHexView
            // 
            this.rtHexView.DetectUrls = false;
            this.rtHexView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtHexView.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtHexView.Location = new System.Drawing.Point(3, 446);
            this.rtHexView.Name = "rtHexView";
            this.rtHexView.ReadOnly = true;
            this.rtHexView.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtHexView.Size = new System.Drawing.Size(698, 184);
            this.rtHexView.TabIndex = 5;
            this.rtHexView.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSaveMessageXML);
            this.panel1.Controls.Add(this.numHistoryDepth);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.chkLogKeepAlive);
            this.panel1.Controls.Add(this.btnClearMessageLog);
            this.panel1.Controls.Add(this.btnSaveMessage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 633);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(704, 29);
            this.panel1.TabIndex = 6;
            // 
            // btnSaveMessageXML
            // 
            this.btnSaveMessageXML.Enabled = false;
            this.btnSaveMessageXML.Location = new System.Drawing.Point(108, 3);
            this.btnSaveMessageXML.Name = "btnSaveMessageXML";
            this.btnSaveMessageXML.Size = new System.Drawing.Size(108, 23);
            this.btnSaveMessageXML.TabIndex = 5;
            this.btnSaveMessageXML.Text = "Save Msg as XML";
            this.btnSaveMessageXML.UseVisualStyleBackColor = true;
            this.btnSaveMessageXML.Click += new System.EventHandler(this.btnSaveMessageXML_Click);
            // 
            // numHistoryDepth
            // 
            this.numHistoryDepth.Location = new System.Drawing.Point(396, 6);
            this.numHistoryDepth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numHistoryDepth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numHistoryDepth.Name = "numHistoryDepth";
            this.numHistoryDepth.Size = new System.Drawing.Size(63, 20);
            this.numHistoryDepth.TabIndex = 4;
            this.numHistoryDepth.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numHistoryDepth.ValueChanged += new System.EventHandler(this.numHistoryDepth_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(318, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "History depth:";
            // 
            // chkLogKeepAlive
            // 
            this.chkLogKeepAlive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLogKeepAlive.AutoSize = true;
            this.chkLogKeepAlive.Location = new System.Drawing.Point(493, 7);
            this.chkLogKeepAlive.Name = "chkLogKeepAlive";
            this.chkLogKeepAlive.Size = new System.Drawing.Size(96, 17);
            this.chkLogKeepAlive.TabIndex = 1;
            this.chkLogKeepAlive.Text = "Log keep alive";
            this.chkLogKeepAlive.UseVisualStyleBackColor = true;
            // 
            // btnSaveMessage
            // 
            this.btnSaveMessage.Enabled = false;
            this.btnSaveMessage.Location = new System.Drawing.Point(3, 3);
            this.btnSaveMessage.Name = "btnSaveMessage";
            this.btnSaveMessage.Size = new System.Drawing.Size(99, 23);
            this.btnSaveMessage.TabIndex = 2;
            this.btnSaveMessage.Text = "Save Message";
            this.btnSaveMessage.UseVisualStyleBackColor = true;
            this.btnSaveMessage.Click += new System.EventHandler(this.btnSaveMessage_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClearTextLog);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(707, 636);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(394, 23);
            this.panel2.TabIndex = 7;
            // 
            // btnClearTextLog
            // 
            this.btnClearTextLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearTextLog.Location = new System.Drawing.Point(316, 0);
            this.btnClearTextLog.Name = "btnClearTextLog";
            this.btnClearTextLog.Size = new System.Drawing.Size(75, 23);
            this.btnClearTextLog.TabIndex = 2;
            this.btnClearTextLog.Text = "Clear";
            this.btnClearTextLog.UseVisualStyleBackColor = true;
            this.btnClearTextLog.Click += new System.EventHandler(this.btnClearTextLog_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "bin";
            this.saveFileDialog.Filter = "Binary file|*.bin";
            this.saveFileDialog.Title = "Save message to file";
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // saveFileDialogXML
            // 
            this.saveFileDialogXML.DefaultExt = "bin";
            this.saveFileDialogXML.Filter = "XML (*.xml)|*.xml";
            this.saveFileDialogXML.Title = "Save message to file";
            this.saveFileDialogXML.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialogXML_FileOk);
            // 
            // RoundTrip
            // 
            this.RoundTrip.Text = "RT (ms)";
            this.RoundTrip.Width = 50;
            // 
            // LogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1104, 662);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Location = new System.Drawing.Point(550, 0);
            this.MaximizeBox = false;
            this.Name = "LogForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Message Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLog_FormClosing);
            this.Load += new System.EventHandler(this.LogForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHistoryDepth)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnClearMessageLog;
        private System.Windows.Forms.ListView listViewLog;
        private System.Windows.Forms.ColumnHeader Direction;
        private System.Windows.Forms.ColumnHeader Length;
        private System.Windows.Forms.ColumnHeader Mid;
        private System.Windows.Forms.ColumnHeader Rev;
        private System.Windows.Forms.ColumnHeader Time;
        private System.Windows.Forms.ColumnHeader Content;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PropertyGrid pgDetails;
        private System.Windows.Forms.CheckBox chkLogKeepAlive;
        private System.Windows.Forms.RichTextBox rtHexView;
        private System.Windows.Forms.ColumnHeader Seq;
        private System.Windows.Forms.Button btnSaveMessage;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown numHistoryDepth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClearTextLog;
        private System.Windows.Forms.Button btnSaveMessageXML;
        private System.Windows.Forms.SaveFileDialog saveFileDialogXML;
        private System.Windows.Forms.ColumnHeader RoundTrip;
        
    }
}
