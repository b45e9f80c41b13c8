namespace Obsalin
{
    partial class FrmHomelyComAu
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
            this.Category = new System.Windows.Forms.ComboBox();
            this.LimitResults = new System.Windows.Forms.NumericUpDown();
            this.SaveToList = new System.Windows.Forms.ComboBox();
            this.BtnAddList = new System.Windows.Forms.Button();
            this.BtnRefreshList = new System.Windows.Forms.Button();
            this.BtnOtherOptions = new System.Windows.Forms.Button();
            this.BtnActions = new System.Windows.Forms.Button();
            this.BtnProses = new System.Windows.Forms.Button();
            this.BtnContinue = new System.Windows.Forms.Button();
            this.BtnExportToExcel = new System.Windows.Forms.Button();
            this.Progres = new System.Windows.Forms.ProgressBar();
            this.Waiting = new System.Windows.Forms.Label();
            this.Browser = new Obsalin.BrowserControl();
            this.result_list = new System.Windows.Forms.DataGridView();
            this.result_listBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.LogList = new System.Windows.Forms.ListBox();
            this.TimerWaiting = new System.Windows.Forms.Timer(this.components);
            this.timerSaveSetting = new System.Windows.Forms.Timer(this.components);
            this.timerSaveToDb = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.LimitResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.result_list)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.result_listBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // Category
            // 
            this.Category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Category.Location = new System.Drawing.Point(12, 12);
            this.Category.Name = "Category";
            this.Category.Size = new System.Drawing.Size(150, 21);
            // 
            // LimitResults
            // 
            this.LimitResults.Location = new System.Drawing.Point(170, 12);
            this.LimitResults.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.LimitResults.Name = "LimitResults";
            this.LimitResults.Size = new System.Drawing.Size(80, 20);
            // 
            // SaveToList
            // 
            this.SaveToList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SaveToList.Location = new System.Drawing.Point(258, 12);
            this.SaveToList.Name = "SaveToList";
            this.SaveToList.Size = new System.Drawing.Size(150, 21);
            // 
            // BtnAddList
            // 
            this.BtnAddList.Location = new System.Drawing.Point(416, 10);
            this.BtnAddList.Name = "BtnAddList";
            this.BtnAddList.Size = new System.Drawing.Size(90, 25);
            this.BtnAddList.Text = "Add list";
            // 
            // BtnRefreshList
            // 
            this.BtnRefreshList.Location = new System.Drawing.Point(512, 10);
            this.BtnRefreshList.Name = "BtnRefreshList";
            this.BtnRefreshList.Size = new System.Drawing.Size(90, 25);
            this.BtnRefreshList.Text = "Refresh list";
            // 
            // BtnOtherOptions
            // 
            this.BtnOtherOptions.Location = new System.Drawing.Point(608, 10);
            this.BtnOtherOptions.Name = "BtnOtherOptions";
            this.BtnOtherOptions.Size = new System.Drawing.Size(90, 25);
            this.BtnOtherOptions.Text = "Options";
            // 
            // BtnActions
            // 
            this.BtnActions.Location = new System.Drawing.Point(704, 10);
            this.BtnActions.Name = "BtnActions";
            this.BtnActions.Size = new System.Drawing.Size(90, 25);
            this.BtnActions.Text = "Actions";
            // 
            // BtnProses
            // 
            this.BtnProses.Location = new System.Drawing.Point(12, 44);
            this.BtnProses.Name = "BtnProses";
            this.BtnProses.Size = new System.Drawing.Size(100, 25);
            this.BtnProses.Text = "Start";
            this.BtnProses.Click += new System.EventHandler(this.BtnProses_Click);
            // 
            // BtnContinue
            // 
            this.BtnContinue.Location = new System.Drawing.Point(118, 44);
            this.BtnContinue.Name = "BtnContinue";
            this.BtnContinue.Size = new System.Drawing.Size(100, 25);
            this.BtnContinue.Text = "Continue";
            // 
            // BtnExportToExcel
            // 
            this.BtnExportToExcel.Location = new System.Drawing.Point(224, 44);
            this.BtnExportToExcel.Name = "BtnExportToExcel";
            this.BtnExportToExcel.Size = new System.Drawing.Size(100, 25);
            this.BtnExportToExcel.Text = "Export to Excel";
            this.BtnExportToExcel.Visible = false;
            // 
            // Progres
            // 
            this.Progres.Location = new System.Drawing.Point(330, 46);
            this.Progres.Name = "Progres";
            this.Progres.Size = new System.Drawing.Size(300, 20);
            this.Progres.Visible = false;
            // 
            // Waiting
            // 
            this.Waiting.AutoSize = true;
            this.Waiting.Location = new System.Drawing.Point(640, 49);
            this.Waiting.Name = "Waiting";
            this.Waiting.Visible = false;
            // 
            // Browser
            // 
            this.Browser.Location = new System.Drawing.Point(12, 78);
            this.Browser.Name = "Browser";
            this.Browser.Size = new System.Drawing.Size(560, 440);
            // 
            // result_list
            // 
            this.result_list.AllowUserToAddRows = false;
            this.result_list.DataSource = this.result_listBindingSource;
            this.result_list.Location = new System.Drawing.Point(580, 78);
            this.result_list.Name = "result_list";
            this.result_list.ReadOnly = true;
            this.result_list.Size = new System.Drawing.Size(408, 440);
            // 
            // result_listBindingSource
            // 
            this.result_listBindingSource.DataSource = typeof(Obsalin.TabResult);
            // 
            // LogList
            // 
            this.LogList.Location = new System.Drawing.Point(12, 526);
            this.LogList.Name = "LogList";
            this.LogList.Size = new System.Drawing.Size(976, 108);
            // 
            // TimerWaiting
            // 
            this.TimerWaiting.Interval = 1000;
            this.TimerWaiting.Tick += new System.EventHandler(this.TimerWaiting_Tick);
            // 
            // timerSaveSetting
            // 
            this.timerSaveSetting.Interval = 30000;
            this.timerSaveSetting.Tick += new System.EventHandler(this.timerSaveSetting_Tick);
            // 
            // timerSaveToDb
            // 
            this.timerSaveToDb.Interval = 60000;
            // 
            // FrmHomelyComAu
            // 
            this.ClientSize = new System.Drawing.Size(1000, 646);
            this.Controls.Add(this.Category);
            this.Controls.Add(this.LimitResults);
            this.Controls.Add(this.SaveToList);
            this.Controls.Add(this.BtnAddList);
            this.Controls.Add(this.BtnRefreshList);
            this.Controls.Add(this.BtnOtherOptions);
            this.Controls.Add(this.BtnActions);
            this.Controls.Add(this.BtnProses);
            this.Controls.Add(this.BtnContinue);
            this.Controls.Add(this.BtnExportToExcel);
            this.Controls.Add(this.Progres);
            this.Controls.Add(this.Waiting);
            this.Controls.Add(this.Browser);
            this.Controls.Add(this.result_list);
            this.Controls.Add(this.LogList);
            this.Name = "FrmHomelyComAu";
            this.Text = "homely.com.au";
            this.Load += new System.EventHandler(this.FrmHomelyComAu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LimitResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.result_list)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.result_listBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox Category;
        private System.Windows.Forms.NumericUpDown LimitResults;
        private System.Windows.Forms.ComboBox SaveToList;
        private System.Windows.Forms.Button BtnAddList;
        private System.Windows.Forms.Button BtnRefreshList;
        private System.Windows.Forms.Button BtnOtherOptions;
        private System.Windows.Forms.Button BtnActions;
        private System.Windows.Forms.Button BtnProses;
        private System.Windows.Forms.Button BtnContinue;
        private System.Windows.Forms.Button BtnExportToExcel;
        private System.Windows.Forms.ProgressBar Progres;
        private System.Windows.Forms.Label Waiting;
        private Obsalin.BrowserControl Browser;
        private System.Windows.Forms.DataGridView result_list;
        private System.Windows.Forms.BindingSource result_listBindingSource;
        private System.Windows.Forms.Timer TimerWaiting;
        private System.Windows.Forms.Timer timerSaveSetting;
        private System.Windows.Forms.Timer timerSaveToDb;
    }
}
