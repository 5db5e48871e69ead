/*
 * A dockable document window that shows one file, either as an editor control for input data or as
 * a text view of a result file, depending on the typeNum passed to Setdata. Setdata must run
 * first, because Running, RefreshData, SaveState and SetPar act only on the control it creates.
 * For typeNum 1 the editor is created by reflection from the file type, and its EventOut is
 * relayed through eventOut. Any other typeNum loads a ControlFileText from the path. Tab menu
 * clicks and focus changes are raised as events carrying this window, so the owner can react.
 */
namespace TALSARIA
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public class FormBaseFile : DockContent
    {
        private IContainer components;
        private ContextMenuStrip contextMenuTabPage;
        private ToolStripMenuItem copyAndCreateANewToolStripMenuItem;
        private ToolStripMenuItem Edit_Menu;
        private ToolStripMenuItem importDataToolStripMenuItem;
        private ToolStripMenuItem closeallToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem1;
        private MenuStrip mainMenu;
        private ToolStripMenuItem renameToolStripMenuItem1;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Signature of the events that report this window to its owner.
        /// </summary>
        public delegate void File_Handler(FormBaseFile formFileView, EventArgs e);

        /// <summary>
        /// Signature used to pass on events from the hosted editor control.
        /// </summary>
        public delegate void IputFile_Handler(ControlFileBase fileBase, EventArgs e);

        /// <summary>
        /// Set by Setdata from the last segment of filePath. It is used as the tab text and in the
        /// layout persist string.
        /// </summary>
        public string fileName = string.Empty;
        public string filePath = string.Empty;
        public string fileType = string.Empty;
        /// <summary>
        /// Stays null until Setdata runs with typeNum 1 and non-null data.
        /// </summary>
        public ControlFileBase inputFile;
        private bool m_resetText = true;
        /// <summary>
        /// Created only when Setdata runs with a typeNum other than 1.
        /// </summary>
        public ControlFileText outputFile;
        private ToolTip toolTip;
        /// <summary>
        /// A value of 1 selects the input editor. Every other value selects the result text view.
        /// </summary>
        public int typeNum;

        public FormBaseFile() => this.InitializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormFileView_Activated(object sender, EventArgs e)
        {
            // Raised each time the window gains focus, so the owner can follow which file is
            // current.
            this.fileActivated(this, e);
        }

        private void FormFileView_Deactivate(object sender, EventArgs e)
        {
            this.fileDeactivate(this, e);
        }

        private void FormFileView_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// DockPanel stores this to restore the layout, e.g.
        /// "TALSARIA.FormBaseFile,a.txt,a.txt[Result]"; it uses the runtime type, so subclasses
        /// persist under their own name.
        /// </summary>
        protected override string GetPersistString() => 
            (base.GetType().ToString() + "," + this.fileName + "," + this.Text);

        /// <summary>
        /// The tab context menu is attached as TabPageContextMenuStrip, so it appears on this
        /// window's document tab. Both Close items share one click handler. DockAreas.Document
        /// keeps the window in the central document area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBaseFile));
            this.mainMenu = new MenuStrip();
            this.Edit_Menu = new ToolStripMenuItem();
            this.saveToolStripMenuItem1 = new ToolStripMenuItem();
            this.closeToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.renameToolStripMenuItem1 = new ToolStripMenuItem();
            this.copyAndCreateANewToolStripMenuItem = new ToolStripMenuItem();
            this.importDataToolStripMenuItem = new ToolStripMenuItem();
            this.toolTip = new ToolTip(this.components);
            this.contextMenuTabPage = new ContextMenuStrip(this.components);
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.closeallToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.refreshToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuTabPage.SuspendLayout();
            base.SuspendLayout();
            this.mainMenu.Location = new Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new Size(861, 24);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Visible = false;
            this.Edit_Menu.DropDownItems.AddRange(new ToolStripItem[] { this.saveToolStripMenuItem1, this.closeToolStripMenuItem1, this.toolStripSeparator2, this.renameToolStripMenuItem1, this.copyAndCreateANewToolStripMenuItem, this.importDataToolStripMenuItem });
            this.Edit_Menu.MergeAction = MergeAction.Insert;
            this.Edit_Menu.MergeIndex = 1;
            this.Edit_Menu.Name = "Edit_Menu";
            this.Edit_Menu.Size = new Size(59, 20);
            this.Edit_Menu.Text = "Edit(&C)";
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.Size = new Size(210, 22);
            this.saveToolStripMenuItem1.Text = "Save(&S)";
            this.saveToolStripMenuItem1.Visible = false;
            this.closeToolStripMenuItem1.Name = "closeToolStripMenuItem1";
            this.closeToolStripMenuItem1.Size = new Size(210, 22);
            this.closeToolStripMenuItem1.Text = "Close(&C)";
            this.closeToolStripMenuItem1.Click += new EventHandler(this.closeToolStripMenuItem1_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(207, 6);
            this.toolStripSeparator2.Visible = false;
            this.renameToolStripMenuItem1.Enabled = false;
            this.renameToolStripMenuItem1.Name = "renameToolStripMenuItem1";
            this.renameToolStripMenuItem1.Size = new Size(210, 22);
            this.renameToolStripMenuItem1.Text = "Rename";
            this.renameToolStripMenuItem1.Visible = false;
            this.copyAndCreateANewToolStripMenuItem.Name = "copyAndCreateANewToolStripMenuItem";
            this.copyAndCreateANewToolStripMenuItem.Size = new Size(210, 22);
            this.copyAndCreateANewToolStripMenuItem.Text = "Copy and create a new";
            this.copyAndCreateANewToolStripMenuItem.Visible = false;
            this.importDataToolStripMenuItem.Name = "importDataToolStripMenuItem";
            this.importDataToolStripMenuItem.Size = new Size(210, 22);
            this.importDataToolStripMenuItem.Text = "Import new data";
            this.importDataToolStripMenuItem.Visible = false;
            this.toolTip.ForeColor = SystemColors.GradientActiveCaption;
            this.toolTip.IsBalloon = true;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.contextMenuTabPage.Items.AddRange(new ToolStripItem[] { this.closeToolStripMenuItem, this.closeallToolStripMenuItem, this.toolStripSeparator1, this.refreshToolStripMenuItem });
            this.contextMenuTabPage.Name = "contextMenuTabPage";
            this.contextMenuTabPage.Size = new Size(130, 76);
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new Size(129, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem1_Click);
            this.closeallToolStripMenuItem.Name = "closeallToolStripMenuItem";
            this.closeallToolStripMenuItem.Size = new Size(129, 22);
            this.closeallToolStripMenuItem.Text = "Close &All";
            this.closeallToolStripMenuItem.Click += new EventHandler(this.closeallToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(122, 6);
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new Size(129, 22);
            this.refreshToolStripMenuItem.Text = "Clea&r File";
            this.refreshToolStripMenuItem.Click += new EventHandler(this.refreshToolStripMenuItem_Click);
            base.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = SystemColors.Window;
            base.ClientSize = new Size(579, 420);
            base.Controls.Add(this.mainMenu);
            base.DockAreas = DockAreas.Document;
            this.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MainMenuStrip = this.mainMenu;
            base.Name = "FormFileView";
            base.TabPageContextMenuStrip = this.contextMenuTabPage;
            base.TabText = "";
            this.Activated += new EventHandler(this.FormFileView_Activated);
            this.Deactivate += new EventHandler(this.FormFileView_Deactivate);
            this.Load += new EventHandler(this.FormFileView_Load);
            this.contextMenuTabPage.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.m_resetText)
            {
                this.m_resetText = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
        }

        private void closeallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.closeAll(this, new EventArgs());
        }

        private void closeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.CloseFile();
        }

        /// <summary>
        /// Disposes straight after closing, so a closed window cannot be shown again.
        /// </summary>
        public void CloseFile()
        {
            base.Close();
            base.Dispose();
        }

        /// <summary>
        /// Forwards the hosted editor's EventOut unchanged, with the editor as sender.
        /// </summary>
        private void inputFile_eventOut(ControlFileBase fileBase, EventArgs e)
        {
            this.eventOut(fileBase, e);
        }

        /// <summary>
        /// Result views ignore this call. So does an input view whose editor was never created.
        /// </summary>
        public void Running(string runType)
        {
            if ((this.typeNum == 1) && (this.inputFile != null))
            {
                this.inputFile.RunningData(runType);
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.refresh(this, new EventArgs());
        }

        /// <summary>
        /// Passes the refresh to whichever control Setdata created, chosen by typeNum.
        /// </summary>
        public void RefreshData()
        {
            if (this.typeNum == 1)
            {
                if (this.inputFile != null)
                {
                    this.inputFile.RefreshData();
                }
            }
            else if (this.outputFile != null)
            {
                this.outputFile.RefreshData();
            }
        }

        public void SaveState()
        {
            if ((this.typeNum == 1) && (this.inputFile != null))
            {
                this.inputFile.SaveState();
            }
        }

        /// <summary>
        /// For example, typeNum 2 and a path ending in "a.txt" give the tab text "a.txt[Result]".
        /// typeNum 1 with null data sets the fields but creates no control and leaves the tab text
        /// unchanged.
        /// </summary>
        public void Setdata(int typeNum1, string type, string path, FileBase data)
        {
            this.typeNum = typeNum1;
            this.fileType = type;
            this.filePath = path;
            this.fileName = Path.GetFileName(this.filePath);
            if (this.typeNum == 1)
            {
                if (data != null)
                {
                    // The editor class name is built from this namespace and the upper-cased file
                    // type, e.g. type "abc" gives "TALSARIA.ABCControlFile". Type.GetType with no
                    // assembly name looks only in this assembly and mscorlib, and the created
                    // object must derive from ControlFileBase or the cast throws.
                    string typeName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." + this.fileType.ToUpper() + "ControlFile";
                    // CreateInstance(string) needs a public parameterless constructor on the
                    // editor type.
                    this.inputFile = (ControlFileBase) Assembly.GetAssembly(Type.GetType(typeName)).CreateInstance(typeName);
                    this.inputFile.Location = new Point(0, 0);
                    this.inputFile.Name = "inputFile";
                    this.inputFile.Size = new Size(base.ClientRectangle.Width, base.ClientRectangle.Height);
                    this.inputFile.TabIndex = 2;
                    // The handler is attached before the editor's Setdata, so any EventOut raised
                    // while loading already reaches eventOut.
                    this.inputFile.EventOut += new ControlFileBase.OutEventHandler(this.inputFile_eventOut);
                    this.inputFile.Setdata(data);
                    this.inputFile.Dock = DockStyle.Fill;
                    base.Controls.Add(this.inputFile);
                    base.Name = this.fileName;
                    this.Text = this.fileName;
                    // Only the label changes here. The click still raises the same refresh event
                    // for both kinds of view.
                    this.refreshToolStripMenuItem.Text = "Clear Results";
                }
            }
            else
            {
                this.outputFile = new ControlFileText();
                this.outputFile.Location = new Point(0, 0);
                this.outputFile.Name = "outputFile";
                this.outputFile.Size = new Size(base.ClientRectangle.Width, base.ClientRectangle.Height);
                this.outputFile.TabIndex = 1;
                this.outputFile.SetData(this.filePath);
                this.outputFile.Dock = DockStyle.Fill;
                base.Controls.Add(this.outputFile);
                base.Name = this.fileName;
                // The "[Result]" suffix also ends up in GetPersistString, which keeps an input
                // view and a result view of the same file apart when the layout is saved.
                this.Text = this.fileName + "[Result]";
                this.refreshToolStripMenuItem.Text = "Refresh";
            }
            this.Refresh();
        }

        public void SetPar(ParBase parBase)
        {
            // A parameter set is applied only when its inputFileType equals the file type of the
            // hosted data. A mismatch is ignored without notice.
            if (((this.typeNum == 1) && (this.inputFile != null)) && (this.inputFile.Getdata().fileType == parBase.inputFileType))
            {
                this.inputFile.SetPar(parBase);
            }
        }

        /// <summary>
        /// Raised by the tab menu's Close All item. The closing itself is left to the subscriber.
        /// </summary>
        public event File_Handler closeAll;

        public event IputFile_Handler eventOut;

        public event File_Handler fileActivated;

        public event File_Handler fileDeactivate;

        /// <summary>
        /// Raised by the tab menu item labelled "Refresh" or "Clear Results", depending on the
        /// view.
        /// </summary>
        public event File_Handler refresh;
    }
}
