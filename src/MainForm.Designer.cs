namespace CM3D2ろだ一括検索
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonSortDownload = new System.Windows.Forms.RadioButton();
            this.textBoxURLs = new System.Windows.Forms.TextBox();
            this.comboBoxSearch = new System.Windows.Forms.ComboBox();
            this.buttonSubmit = new System.Windows.Forms.Button();
            this.radioButtonSortDate = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.webBrowserResult = new System.Windows.Forms.WebBrowser();
            this.buttonToBrowser = new System.Windows.Forms.Button();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMain = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.tableLayoutPanelTop);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.tableLayoutPanelBottom);
            this.splitContainerMain.Panel2.Controls.Add(this.statusStripMain);
            this.splitContainerMain.Size = new System.Drawing.Size(658, 418);
            this.splitContainerMain.SplitterDistance = 162;
            this.splitContainerMain.TabIndex = 0;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.ColumnCount = 2;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTop.Controls.Add(this.radioButtonSortDownload, 1, 1);
            this.tableLayoutPanelTop.Controls.Add(this.textBoxURLs, 0, 0);
            this.tableLayoutPanelTop.Controls.Add(this.comboBoxSearch, 0, 2);
            this.tableLayoutPanelTop.Controls.Add(this.buttonSubmit, 1, 2);
            this.tableLayoutPanelTop.Controls.Add(this.radioButtonSortDate, 0, 1);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 3;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(656, 160);
            this.tableLayoutPanelTop.TabIndex = 0;
            // 
            // radioButtonSortDownload
            // 
            this.radioButtonSortDownload.AutoSize = true;
            this.radioButtonSortDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonSortDownload.Location = new System.Drawing.Point(331, 107);
            this.radioButtonSortDownload.Name = "radioButtonSortDownload";
            this.radioButtonSortDownload.Size = new System.Drawing.Size(322, 18);
            this.radioButtonSortDownload.TabIndex = 4;
            this.radioButtonSortDownload.Text = "Sort in Descending order";
            this.radioButtonSortDownload.UseVisualStyleBackColor = true;
            // 
            // textBoxURLs
            // 
            this.textBoxURLs.AcceptsReturn = true;
            this.tableLayoutPanelTop.SetColumnSpan(this.textBoxURLs, 2);
            this.textBoxURLs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxURLs.Location = new System.Drawing.Point(0, 0);
            this.textBoxURLs.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxURLs.Multiline = true;
            this.textBoxURLs.Name = "textBoxURLs";
            this.textBoxURLs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxURLs.Size = new System.Drawing.Size(656, 104);
            this.textBoxURLs.TabIndex = 0;
            this.textBoxURLs.WordWrap = false;
            this.textBoxURLs.TextChanged += new System.EventHandler(this.textBoxURLs_TextChanged);
            // 
            // comboBoxSearch
            // 
            this.comboBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSearch.FormattingEnabled = true;
            this.comboBoxSearch.Location = new System.Drawing.Point(3, 134);
            this.comboBoxSearch.Name = "comboBoxSearch";
            this.comboBoxSearch.Size = new System.Drawing.Size(322, 20);
            this.comboBoxSearch.TabIndex = 2;
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSubmit.Location = new System.Drawing.Point(331, 131);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(322, 26);
            this.buttonSubmit.TabIndex = 1;
            this.buttonSubmit.Text = "Execute search from ↑";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new System.EventHandler(this.buttonSubmit_Click);
            // 
            // radioButtonSortDate
            // 
            this.radioButtonSortDate.AutoSize = true;
            this.radioButtonSortDate.Checked = true;
            this.radioButtonSortDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonSortDate.Location = new System.Drawing.Point(3, 107);
            this.radioButtonSortDate.Name = "radioButtonSortDate";
            this.radioButtonSortDate.Size = new System.Drawing.Size(322, 18);
            this.radioButtonSortDate.TabIndex = 3;
            this.radioButtonSortDate.TabStop = true;
            this.radioButtonSortDate.Text = "Sort By Newest Date";
            this.radioButtonSortDate.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.ColumnCount = 1;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.Controls.Add(this.webBrowserResult, 0, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.buttonToBrowser, 0, 1);
            this.tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 2;
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(656, 227);
            this.tableLayoutPanelBottom.TabIndex = 1;
            // 
            // webBrowserResult
            // 
            this.webBrowserResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserResult.Location = new System.Drawing.Point(3, 3);
            this.webBrowserResult.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserResult.Name = "webBrowserResult";
            this.webBrowserResult.ScriptErrorsSuppressed = true;
            this.webBrowserResult.Size = new System.Drawing.Size(650, 189);
            this.webBrowserResult.TabIndex = 2;
            this.webBrowserResult.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowserResult_Navigating);
            // 
            // buttonToBrowser
            // 
            this.buttonToBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonToBrowser.Location = new System.Drawing.Point(207, 195);
            this.buttonToBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.buttonToBrowser.Name = "buttonToBrowser";
            this.buttonToBrowser.Size = new System.Drawing.Size(241, 32);
            this.buttonToBrowser.TabIndex = 3;
            this.buttonToBrowser.Text = "Open In Browser";
            this.buttonToBrowser.UseVisualStyleBackColor = true;
            this.buttonToBrowser.Click += new System.EventHandler(this.buttonToBrowser_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMain});
            this.statusStripMain.Location = new System.Drawing.Point(0, 227);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(656, 23);
            this.statusStripMain.TabIndex = 0;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // toolStripStatusLabelMain
            // 
            this.toolStripStatusLabelMain.Name = "toolStripStatusLabelMain";
            this.toolStripStatusLabelMain.Size = new System.Drawing.Size(12, 18);
            this.toolStripStatusLabelMain.Text = " ";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 418);
            this.Controls.Add(this.splitContainerMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.TextBox textBoxURLs;
        private System.Windows.Forms.Button buttonSubmit;
        private System.Windows.Forms.ComboBox comboBoxSearch;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
        private System.Windows.Forms.WebBrowser webBrowserResult;
        private System.Windows.Forms.Button buttonToBrowser;
        private System.Windows.Forms.RadioButton radioButtonSortDownload;
        private System.Windows.Forms.RadioButton radioButtonSortDate;
    }
}
