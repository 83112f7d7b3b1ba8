/*
 * Measures how fast different database systems take inserts, over ODBC, through one Windows form.
 * At load, three text files fill parallel lists of connection names, connection strings,
 * table-listing queries and last-identity queries, all matched by position. Connecting opens the
 * chosen system, lists its tables and reads each table's column names, types and lengths into the
 * tables array, which every SQL generator reads afterwards. The generators write random rows into
 * insert.sql, and inserting replays that file (or builds parameterised inserts) while appending
 * cumulative timings to results.txt. Truncate and index actions run their SQL by placing it in the
 * query box and calling executeButton_Click, so they share its command, reader and error messages.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Data.Odbc;

namespace DBMeasure
{
	// Kasutatavate andmebaasisüsteemide peavorm
	public class MainForm : System.Windows.Forms.Form
	{
		// Staatiline member
		private	static MainForm	instance;

		// private muutujad
		private int writeOutStep = 1;
		/// <summary>
		/// Rows per statement group when insert.sql is generated: above 1, rows are packed into
		/// multi-row INSERTs or BEGIN ... END blocks, one group per file line; 1 writes one plain
		/// INSERT per line.
		/// </summary>
		private int blockSize = 1;
		/// <summary>
		/// Name of the table that gets the generated rows; findParentAndChildTable sets it from the
		/// checked tables.
		/// </summary>
		private string parentTable;
		private string childTable;
		/// <summary>
		/// Column index, inside the child table, of the column that holds the parent's id;
		/// createInsertSubTableSql writes the parent id there instead of a random value. The
		/// one-table case leaves it unchanged.
		/// </summary>
		private int childTableRef;
		/// <summary>
		/// Number of rows insertUsingBindVariable inserts.
		/// </summary>
		private int recordCount;
		private int tableCount;
		/// <summary>
		/// Range for the number of child rows per parent row; Random.Next excludes the upper bound,
		/// so min 1 and max 4 gives 1 to 3 rows.
		/// </summary>
		private int subRecMin;
		private int subRecMax;
		/// <summary>
		/// When true, insertButton_Click inserts through insertUsingBindVariable and insert.sql is
		/// not needed.
		/// </summary>
		private bool bindVariable = false;
		/// <summary>
		/// The one checked table that insertToAnotherTable copies from and that checkTableIdentity
		/// compares against.
		/// </summary>
		private string selectedTable;

		// database access sturctures
		private OdbcCommand		command;
		private OdbcConnection	connection;
		/// <summary>
		/// Shared by most handlers over the one connection; the code closes it before reusing
		/// command for another statement.
		/// </summary>
		private OdbcDataReader	dataReader;
		private OdbcDataAdapter	dataAdapter;
		private DataTable		dataTable;
		private DataSet			dataSet;
		/// <summary>
		/// These four lists are matched by index: name i from conf.txt goes with connection string
		/// i, with the i-th non-comment line of showtables.txt and with the i-th of identitys.txt,
		/// so the three files must list the systems in the same order. A lookup returns the value
		/// for the first matching name, or an empty string when the name is absent.
		/// </summary>
		private ArrayList connectionNames	= new ArrayList();
		private ArrayList connectionStrings	= new ArrayList();
		private ArrayList showTablesStrings	= new ArrayList();
		private ArrayList identityStrings	= new ArrayList();

		// Random
		private Random random;

		// Structure for containing table info
		public struct TableStructure
		{
			// Tables names
			public string tableName;
			// Data types
			public Type[] dataTypes;
			// Column names
			public string[] columnNames;
			// Column maximum length
			public int[] maxLengths;
		}

		// Array for containing tables info
		private TableStructure[]  tables;

		private System.Windows.Forms.Button connectButton;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.RichTextBox sqlRichTextBox;
		private System.Windows.Forms.ComboBox databaseComboBox;
		private System.Windows.Forms.Button executeButton;
		private System.Windows.Forms.Label tablesLB;
		private System.Windows.Forms.Label sqlLB;
		private System.Windows.Forms.Label dbsysLabel;

		// List of connectible databases
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lahkuProgrammistToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem allDataBaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.Button insertButton;
		private System.Windows.Forms.Button disconnectButton;
		private System.Windows.Forms.Button generateButton;
		/// <summary>
		/// Checked items decide which tables the generate, truncate, index and copy actions work
		/// on; the highlighted item only names the result table in executeButton_Click.
		/// </summary>
		private System.Windows.Forms.CheckedListBox tablesListBox;
		private System.Windows.Forms.Button truncateTableButton;
		private System.Windows.Forms.Button createIndexButton;
		private System.Windows.Forms.ToolStripMenuItem truncateTableToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem insertAllToolStripMenuItem;
		private System.Windows.Forms.Button dropIndexButton;
		private System.Windows.Forms.Button insertToAnotherTableButton;

		// require
		private System.ComponentModel.IContainer components = null;

		// Properties
		public int SubRecMin
		{ 
			get { return subRecMin; }
			set { subRecMin = value; }
		}
		public int SubRecMax
		{ 
			get { return subRecMax; }
			set { subRecMax = value; }
		}
		public int ChildTableRef
		{ 
			get { return childTableRef; }
			set { childTableRef = value; }
		}
		public string ChildTable
		{ 
			get { return childTable; }
			set { childTable = value; }
		}
		public int RecordCount
		{ 
			get { return recordCount; }
			set { recordCount = value; }
		}
		public string ParentTable
		{ 
			get { return parentTable; }
			set { parentTable = value; }
		}
		/// <summary>
		/// Inserts between two timing lines in results.txt; because it is used with %, zero makes
		/// the insert loop throw and end in its failure message.
		/// </summary>
		public int WriteOutStep
		{ 
			get { return writeOutStep; }
			set { writeOutStep = value; }
		}
		/// <summary>
		/// Read only when insert.sql is generated; insertButton_Click runs each file line as a
		/// whole, so a block written on one line is sent as one statement.
		/// </summary>
		public int BlockSize
		{ 
			get { return blockSize; }
			set { blockSize = value; }
		}
		public string SelectedTable
		{ 
			get { return selectedTable; }
			set { selectedTable = value; }
		}
		public int TableCount
		{
			get { return tableCount; }
			set { tableCount = value; }
		}
		/// <summary>
		/// Also checked by generateButton_Click and allDataBaseToolStripMenuItem_Click to decide
		/// which insert actions are enabled.
		/// </summary>
		public bool UseBindVariable
		{
			get { return bindVariable; }
			set { bindVariable = value; }
		}

		/// <summary>
		/// Only builds the controls; the configuration files are read later, in MainForm_Load.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
		}

		// Dispose 
		protected override void Dispose( bool disposing )
		{
			// dispose komponendid
			if( disposing )
			{
				// Releases the designer-held components before the base form frees its own
				// resources.
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates, places and labels the controls and wires their events: each button goes to its
		/// _Click handler, the "insert all" menu item goes to insertAllButton_Click, and the form's
		/// Load and FormClosed events go to MainForm_Load and MainForm_FormClosed.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.connectButton = new System.Windows.Forms.Button();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.sqlRichTextBox = new System.Windows.Forms.RichTextBox();
			this.databaseComboBox = new System.Windows.Forms.ComboBox();
			this.executeButton = new System.Windows.Forms.Button();
			this.tablesLB = new System.Windows.Forms.Label();
			this.sqlLB = new System.Windows.Forms.Label();
			this.dbsysLabel = new System.Windows.Forms.Label();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lahkuProgrammistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.allDataBaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.insertAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.truncateTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.insertButton = new System.Windows.Forms.Button();
			this.disconnectButton = new System.Windows.Forms.Button();
			this.generateButton = new System.Windows.Forms.Button();
			this.tablesListBox = new System.Windows.Forms.CheckedListBox();
			this.truncateTableButton = new System.Windows.Forms.Button();
			this.createIndexButton = new System.Windows.Forms.Button();
			this.dropIndexButton = new System.Windows.Forms.Button();
			this.insertToAnotherTableButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// connectButton
			// 
			this.connectButton.Location = new System.Drawing.Point(354, 102);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(87, 28);
			this.connectButton.TabIndex = 0;
			this.connectButton.Text = "Ühenda";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToOrderColumns = true;
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.Location = new System.Drawing.Point(12, 383);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(554, 207);
			this.dataGridView1.TabIndex = 1;
			// 
			// sqlRichTextBox
			// 
			this.sqlRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sqlRichTextBox.Location = new System.Drawing.Point(12, 222);
			this.sqlRichTextBox.Name = "sqlRichTextBox";
			this.sqlRichTextBox.Size = new System.Drawing.Size(315, 120);
			this.sqlRichTextBox.TabIndex = 2;
			this.sqlRichTextBox.Text = "";
			this.sqlRichTextBox.TextChanged += new System.EventHandler(this.sqlRichTextBox_TextChanged);
			// 
			// databaseComboBox
			// 
			this.databaseComboBox.FormattingEnabled = true;
			this.databaseComboBox.Location = new System.Drawing.Point(418, 62);
			this.databaseComboBox.Name = "databaseComboBox";
			this.databaseComboBox.Size = new System.Drawing.Size(148, 21);
			this.databaseComboBox.TabIndex = 3;
			// 
			// executeButton
			// 
			this.executeButton.Location = new System.Drawing.Point(240, 348);
			this.executeButton.Name = "executeButton";
			this.executeButton.Size = new System.Drawing.Size(87, 28);
			this.executeButton.TabIndex = 4;
			this.executeButton.Text = "Teosta päring";
			this.executeButton.UseVisualStyleBackColor = true;
			this.executeButton.Click += new System.EventHandler(this.executeButton_Click);
			// 
			// tablesLB
			// 
			this.tablesLB.AutoSize = true;
			this.tablesLB.Location = new System.Drawing.Point(12, 42);
			this.tablesLB.Name = "tablesLB";
			this.tablesLB.Size = new System.Drawing.Size(42, 13);
			this.tablesLB.TabIndex = 6;
			this.tablesLB.Text = "Tabelid";
			// 
			// sqlLB
			// 
			this.sqlLB.AutoSize = true;
			this.sqlLB.Location = new System.Drawing.Point(12, 197);
			this.sqlLB.Name = "sqlLB";
			this.sqlLB.Size = new System.Drawing.Size(37, 13);
			this.sqlLB.TabIndex = 7;
			this.sqlLB.Text = "Päring";
			// 
			// dbsysLabel
			// 
			this.dbsysLabel.AutoSize = true;
			this.dbsysLabel.Location = new System.Drawing.Point(308, 66);
			this.dbsysLabel.Name = "dbsysLabel";
			this.dbsysLabel.Size = new System.Drawing.Size(104, 13);
			this.dbsysLabel.TabIndex = 14;
			this.dbsysLabel.Text = "Andmebaasisüsteem";
			// 
			// menuStrip
			// 
			this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.allDataBaseToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(8, 8);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(199, 24);
			this.menuStrip.TabIndex = 18;
			this.menuStrip.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lahkuProgrammistToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "Fail";
			// 
			// lahkuProgrammistToolStripMenuItem
			// 
			this.lahkuProgrammistToolStripMenuItem.Image = global::DBMeasure.Properties.Resources.exit;
			this.lahkuProgrammistToolStripMenuItem.Name = "lahkuProgrammistToolStripMenuItem";
			this.lahkuProgrammistToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
			this.lahkuProgrammistToolStripMenuItem.Text = "Lahku";
			this.lahkuProgrammistToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
			// 
			// allDataBaseToolStripMenuItem
			// 
			this.allDataBaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertAllToolStripMenuItem,
            this.truncateTableToolStripMenuItem});
			this.allDataBaseToolStripMenuItem.Name = "allDataBaseToolStripMenuItem";
			this.allDataBaseToolStripMenuItem.Size = new System.Drawing.Size(117, 20);
			this.allDataBaseToolStripMenuItem.Text = "Kõik andmebaasid";
			this.allDataBaseToolStripMenuItem.Click += new System.EventHandler(this.allDataBaseToolStripMenuItem_Click);
			// 
			// insertAllToolStripMenuItem
			// 
			this.insertAllToolStripMenuItem.Name = "insertAllToolStripMenuItem";
			this.insertAllToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.insertAllToolStripMenuItem.Text = "Sisesta andmed";
			this.insertAllToolStripMenuItem.Click += new System.EventHandler(this.insertAllButton_Click);
			// 
			// truncateTableToolStripMenuItem
			// 
			this.truncateTableToolStripMenuItem.Name = "truncateTableToolStripMenuItem";
			this.truncateTableToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.truncateTableToolStripMenuItem.Text = "Tühjenda tabelid";
			this.truncateTableToolStripMenuItem.Click += new System.EventHandler(this.truncateTableToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.helpToolStripMenuItem.Text = "Abi";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Image = global::DBMeasure.Properties.Resources.help;
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
			this.aboutToolStripMenuItem.Text = "Programmist";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// insertButton
			// 
			this.insertButton.Location = new System.Drawing.Point(396, 301);
			this.insertButton.Name = "insertButton";
			this.insertButton.Size = new System.Drawing.Size(129, 26);
			this.insertButton.TabIndex = 19;
			this.insertButton.Text = "Sisesta";
			this.insertButton.UseVisualStyleBackColor = true;
			this.insertButton.Click += new System.EventHandler(this.insertButton_Click);
			// 
			// disconnectButton
			// 
			this.disconnectButton.Location = new System.Drawing.Point(447, 102);
			this.disconnectButton.Name = "disconnectButton";
			this.disconnectButton.Size = new System.Drawing.Size(93, 28);
			this.disconnectButton.TabIndex = 20;
			this.disconnectButton.Text = "Ühenda lahti";
			this.disconnectButton.UseVisualStyleBackColor = true;
			this.disconnectButton.Click += new System.EventHandler(this.disconnectButton_Click);
			// 
			// generateButton
			// 
			this.generateButton.Location = new System.Drawing.Point(396, 268);
			this.generateButton.Name = "generateButton";
			this.generateButton.Size = new System.Drawing.Size(129, 27);
			this.generateButton.TabIndex = 21;
			this.generateButton.Text = "Genereeri andmed";
			this.generateButton.UseVisualStyleBackColor = true;
			this.generateButton.Click += new System.EventHandler(this.generateButton_Click);
			// 
			// tablesListBox
			// 
			this.tablesListBox.CheckOnClick = true;
			this.tablesListBox.FormattingEnabled = true;
			this.tablesListBox.Location = new System.Drawing.Point(15, 58);
			this.tablesListBox.Name = "tablesListBox";
			this.tablesListBox.Size = new System.Drawing.Size(167, 124);
			this.tablesListBox.TabIndex = 23;
			// 
			// truncateTableButton
			// 
			this.truncateTableButton.Location = new System.Drawing.Point(396, 235);
			this.truncateTableButton.Name = "truncateTableButton";
			this.truncateTableButton.Size = new System.Drawing.Size(129, 27);
			this.truncateTableButton.TabIndex = 24;
			this.truncateTableButton.Text = "Tühjenda tabelid ";
			this.truncateTableButton.UseVisualStyleBackColor = true;
			this.truncateTableButton.Click += new System.EventHandler(this.truncateTableButton_Click);
			// 
			// createIndexButton
			// 
			this.createIndexButton.Location = new System.Drawing.Point(396, 202);
			this.createIndexButton.Name = "createIndexButton";
			this.createIndexButton.Size = new System.Drawing.Size(129, 27);
			this.createIndexButton.TabIndex = 25;
			this.createIndexButton.Text = "Loo indeksid";
			this.createIndexButton.UseVisualStyleBackColor = true;
			this.createIndexButton.Click += new System.EventHandler(this.createIndexButton_Click);
			// 
			// dropIndexButton
			// 
			this.dropIndexButton.Location = new System.Drawing.Point(396, 169);
			this.dropIndexButton.Name = "dropIndexButton";
			this.dropIndexButton.Size = new System.Drawing.Size(129, 27);
			this.dropIndexButton.TabIndex = 26;
			this.dropIndexButton.Text = "Kustuta indeksid";
			this.dropIndexButton.UseVisualStyleBackColor = true;
			this.dropIndexButton.Click += new System.EventHandler(this.dropIndexButton_Click);
			// 
			// insertToAnotherTableButton
			// 
			this.insertToAnotherTableButton.Location = new System.Drawing.Point(396, 333);
			this.insertToAnotherTableButton.Name = "insertToAnotherTableButton";
			this.insertToAnotherTableButton.Size = new System.Drawing.Size(129, 26);
			this.insertToAnotherTableButton.TabIndex = 27;
			this.insertToAnotherTableButton.Text = "Sisesta teise tabelisse";
			this.insertToAnotherTableButton.UseVisualStyleBackColor = true;
			this.insertToAnotherTableButton.Click += new System.EventHandler(this.insertToAnotherTableButton_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 602);
			this.Controls.Add(this.insertToAnotherTableButton);
			this.Controls.Add(this.dropIndexButton);
			this.Controls.Add(this.createIndexButton);
			this.Controls.Add(this.truncateTableButton);
			this.Controls.Add(this.tablesListBox);
			this.Controls.Add(this.generateButton);
			this.Controls.Add(this.disconnectButton);
			this.Controls.Add(this.insertButton);
			this.Controls.Add(this.menuStrip);
			this.Controls.Add(this.dbsysLabel);
			this.Controls.Add(this.sqlLB);
			this.Controls.Add(this.tablesLB);
			this.Controls.Add(this.executeButton);
			this.Controls.Add(this.databaseComboBox);
			this.Controls.Add(this.sqlRichTextBox);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.connectButton);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MainForm";
			this.Text = "Andmebaaside efektiivsuse mõõtja";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		// Singleton
		public static MainForm Instance()
		{
			// Creates the form on first call and afterwards returns the same object, so every
			// caller shares its fields and properties.
			if(instance == null)
				instance = new MainForm();
		
			return instance;
		}

		// Table accessor
		public TableStructure this[int index]
		{ 
			// The getter returns a copy of the struct, but its arrays are still the same objects,
			// so changing an element through the copy changes the stored table info.
			get { return tables[index]; } 
			set { tables[index] = value; }
		}

		// Generate connection string
		private string getConnectionString(string database)
		{
			// Loop connectionNames
			for (int i = 0; i < connectionNames.Count; i++)
			{
				// If 'database' is in connectionNames
				if ((string)connectionNames[i] == database)
					return (string)connectionStrings[i];
			}

			// Empty string
			return "";
		}

		// Get showTables string
		private string showTables(string database)
		{
			// Loop connectionNames
			for (int i = 0; i < connectionNames.Count; i++)
			{
				// If 'database' is in connectionNames
				if ((string)connectionNames[i] == database)
					return (string)showTablesStrings[i];
			}
			
			// Empty string
			return "";
		}

		// Get identity string
		private string getIdentity(string database)
		{
			// Loop connectionNames
			for (int i = 0; i < connectionNames.Count; i++)
			{
				// If 'database' is in connectionNames
				if ((string)connectionNames[i] == database)
					return (string)identityStrings[i];
			}
			
			// Empty string
			return "";
		}
		
		// Generate random number
		private int randomNumber(int min, int max)
		{
			// Random.Next excludes max, so randomNumber(10, 1000000) gives 10 to 999999. random is
			// created only in connectButton_Click, so calling this before connecting fails.
			return random.Next(min, max);
		}
		
		// Generate random string
		private string randomString(int length, bool lowerCase)
		{
			// Builds a string of the given length from the uppercase letters A to Z, then
			// lowercases it if asked; a length of 0 gives an empty string.
			StringBuilder builder = new StringBuilder();
			char c;
	
			// Loop
			for (int i = 0; i < length; i++)
			{
				// NextDouble is in [0, 1), so 26 times it plus 65, rounded down, is a character
				// code from 65 to 90.
				c = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
				builder.Append(c);
			}

			if (lowerCase == true)
				return builder.ToString().ToLower();

			return builder.ToString();
		}

		// Generate random date
		private DateTime randomDate(DateTime start, DateTime end)
		{
			return start;
		}

		// Find parent and child tables
		public int findParentAndChildTable()
		{
			// Returns 1 when a parent (and maybe a child) table has been set, 0 when two checked
			// tables have no link, and -1 when none or more than two are checked or an exception
			// occurs. A child table is found by name: a child column named <parent>_id, in any
			// case, links it to the parent.
			string checkedItem1;
			string checkedItem2;

			try
			{
				// Select one table
				if (tablesListBox.CheckedItems.Count == 1)
				{
					// With one checked table there is no child; an empty ChildTable tells
					// insertButton_Click to skip child rows.
					ParentTable = tables[getTableNrByName(tablesListBox.CheckedItems[0].ToString())].tableName;
					ChildTable = "";
					return 1;
				}
				// Example: with arve and arve_rida checked, arve_rida has a column arve_id, so
				// arve becomes the parent, arve_rida the child, and ChildTableRef that column's
				// index. The first item is tried as the child first, then the second.
				if (tablesListBox.CheckedItems.Count == 2)
				{
					checkedItem1 = tablesListBox.CheckedItems[0].ToString();
					checkedItem2 = tablesListBox.CheckedItems[1].ToString();

					// Look if first items has columns of second item
					for (int i = 0; i < tables[getTableNrByName(checkedItem1)].columnNames.Length; i++)
					{
						// Parent and child table is found
						if (tables[getTableNrByName(checkedItem1)].columnNames[i].ToLower() == checkedItem2.ToLower() + "_id")
						{
							// The second checked item is the parent because the first one holds
							// the <second>_id column.
							ParentTable = checkedItem2;
							ChildTable = checkedItem1;
							ChildTableRef = i;
							return 1;
						}
					}

					// Look if secod items has columns of first item
					for (int i = 0; i < tables[getTableNrByName(checkedItem2)].columnNames.Length; i++)
					{
						// Parent and child table is found
						if (tables[getTableNrByName(checkedItem2)].columnNames[i].ToLower() == checkedItem1.ToLower() + "_id")
						{
							// Reached only when the first item holds no <second>_id column but the
							// second holds <first>_id.
							ParentTable = checkedItem1;
							ChildTable = checkedItem2;
							ChildTableRef = i;
							return 1;
						}
					}

					// Not found
					return 0;
				}
			}
			catch (Exception)
			{
				// Any failure, such as a checked name missing from tables, lands here and the
				// method returns -1.
				MessageBox.Show("Tabelite vahelise seose leidmisel tekkis jama");
			}

			// Problem
			return -1;
		}

		// Create MySql blockInsert
		public void createMySqlBlockInsert(int count)
		{
			// Writes insert.sql as multi-row INSERT statements for the parent table: the column
			// list is built once and each group of blockSize rows shares it on one line.
			// createInsertTableSql calls it when the system name contains "MySQL" and blockSize is
			// above 1.
			DateTime currentDate;
			FileStream theFile = null;
			StreamWriter writer;
			string sqlString;
			string preInsertSqlString;
			int cols;

			try
			{
				currentDate = new DateTime(2006, 4, 17);

				// Open/Create insert.sql
				theFile = new FileStream("insert.sql", FileMode.Create, FileAccess.Write);

				// Create file stream
				writer = new StreamWriter(theFile);

				// Holds one row's "(...)" value list; after each row it is reset to empty.
				sqlString = "";

				// Create preInsertSqlString
				preInsertSqlString = "INSERT INTO " + tables[getTableNrByName(ParentTable)].tableName + " (";
				// Save # of columns
				cols = tables[getTableNrByName(ParentTable)].columnNames.Length;

				// Create sql string for parent
				for (int col = 0; col < cols; col++)
				{
					// First column not autoincremental
					if (col >= 1)
					{ 
						preInsertSqlString = preInsertSqlString + tables[getTableNrByName(ParentTable)].columnNames[col];
					}
					// A comma follows each column after the first except the last; with columns
					// id,a,b,c this gives "a,b,c".
					if (col != cols - 1 && col > 0)
					{
						preInsertSqlString = preInsertSqlString + ",";
					}
				}

				// preInsertSqlString now reads "INSERT INTO <table> (<columns 1..n-1>) VALUES "
				// and starts each block.
				preInsertSqlString = preInsertSqlString + ") VALUES ";

				// loop
				for (int rec = 0; rec < count; rec++)
				{
					// Each row becomes a parenthesised value list, with one value per column after
					// the first.
					sqlString = sqlString + "(";

					// Create sql string for parent
					for (int col = 0; col < cols; col++)
					{
						// First column not autoincremental
						if (col >= 1)
						{
							// Get command string for each table
							if (tables[getTableNrByName(ParentTable)].dataTypes[col] == typeof(System.Int16))
							{
								// Int16 values stay below Int16.MaxValue so the column cannot
								// overflow.
								sqlString = sqlString + randomNumber(10, Int16.MaxValue).ToString();
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[col] == typeof(System.Int32))
							{
								// Int32, Int64 and Double columns all get whole numbers from 10 to
								// 999999.
								sqlString = sqlString + randomNumber(10, 1000000).ToString();
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[col] == typeof(System.Int64))
							{
								sqlString = sqlString + randomNumber(10, 1000000).ToString();
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[col] == typeof(System.Double))
							{
								// Double columns also get whole numbers, written with no decimal
								// part.
								sqlString = sqlString + randomNumber(10, 1000000).ToString();
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[col] == typeof(System.DateTime))
							{
								sqlString = sqlString + "'" + formatDate(randomDate(currentDate, currentDate)) + "'";
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[col] == typeof(System.String))
							{
								// String length is random from 1 up to one below the column's
								// MaxLength; a MaxLength of 1 gives length 1, and a MaxLength
								// below 1 makes Random.Next throw, which ends in the failure
								// message.
								sqlString = sqlString + "'" + randomString(randomNumber(1, tables[getTableNrByName(ParentTable)].maxLengths[col]), true) + "'";
							}
						}

						if (col != cols - 1 && col > 0)
						{
							sqlString = sqlString + ",";
						}
					}

					// Types other than the six tested add no value, but the comma is still added,
					// which leaves an empty slot in the list.
					sqlString = sqlString + ")";

					// Several rows per one statement
					if (blockSize > 1)
					{
						// First line like that
						if (rec == 0)
						{ 
							// The first block's header is written here; later headers are written
							// right after each closing semicolon.
							writer.Write(preInsertSqlString);
						}

						// Trace with blockSize 3 and count 7: rows 1-2 get commas, row 3 closes
						// with ";" and a new header, rows 4-6 do the same, and row 7 closes the
						// last line with three lines in all, holding 3, 3 and 1 rows.
						writer.Write(sqlString);

						// Write , for all but last
						if ((rec + 1) % blockSize != 0 && rec + 1 != count)
							writer.Write(",");

						// Reset sqlString
						sqlString = "";

						// New pre-insert sql string
						if ((rec + 1) % blockSize == 0 || rec + 1 == count)
						{
							// A block ends when it has blockSize rows or when the last row is
							// written; the next header is written only if more rows follow, so the
							// file never ends with an empty INSERT.
							writer.WriteLine(";");
							// This test keeps a header from being written after the final block.
							if (rec + 1 < count)
								writer.Write(preInsertSqlString);
						}
						
					}
					else
					{
						// Write to file
						writer.WriteLine(sqlString);
					}
				}

				// Close file streams
				writer.Close();
				// Both streams are closed only on success; on failure only the FileStream is
				// closed below.
				theFile.Close();
			}
			catch (Exception)
			{
				// A failure may leave insert.sql part-written, so insertButton_Click would still
				// find and replay it.
				if (theFile != null)
					theFile.Close();
				MessageBox.Show("Faili: insert.sql genereerimine ebaõnnestus");
			}
		}

		// Create insert table SQL
		public void createInsertTableSql(int count)
		{
			// Writes count random rows for ParentTable into insert.sql, replacing any earlier
			// file, one full INSERT per row. Rows are written singly or wrapped in BEGIN ... END
			// groups of blockSize.
			DateTime currentDate;
			FileStream theFile = null;
			StreamWriter writer;
			int i;
			string sqlString;
			int cols;

			try
			{
				// Special proces for MySQL
				if (databaseComboBox.Text.Contains("MySQL") && blockSize > 1)
				{
					// The return skips all code below, so the multi-row form is used only for
					// names containing "MySQL" when blockSize is above 1.
					createMySqlBlockInsert(count);
					return;
				}

				currentDate = new DateTime(2006, 4, 17);

				// Open/Create insert.sql
				theFile = new FileStream("insert.sql", FileMode.Create, FileAccess.Write);

				// Create file stream
				// Reset stream
				writer = new StreamWriter(theFile);

				// Unlike the multi-row writer, this builds the whole INSERT text again for every
				// row.
				for (i = 0; i < count; i++)
				{
					// Create more
					sqlString = "INSERT INTO " + tables[getTableNrByName(ParentTable)].tableName + " (";
					// Save # of columns
					cols = tables[getTableNrByName(ParentTable)].columnNames.Length;

					// Create sql string for parent
					for (int j = 0; j < cols; j++)
					{
						// Skip first column
						if (j >= 1)
						{ 
							// Column 0 is left out so the database generates the key; the value
							// loop below skips it in the same way so the lists stay aligned.
							sqlString = sqlString + tables[getTableNrByName(ParentTable)].columnNames[j];
						}
						if (j != cols - 1 && j > 0)
						{
							sqlString = sqlString + ",";
						}
					}

					// The values follow the same per-type rules as createMySqlBlockInsert.
					sqlString = sqlString + ") VALUES (";
					
					// Create sql string for parent
					for (int j = 0; j < cols; j++)
					{
						// First column not autoincremental
						if (j >= 1)
						{
							// Get command string for each table
							if (tables[getTableNrByName(ParentTable)].dataTypes[j] == typeof(System.Int16))
							{
								// Int16 values stay within 10 to Int16.MaxValue minus 1.
								sqlString = sqlString + randomNumber(10, Int16.MaxValue).ToString();
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[j] == typeof(System.Int32))
							{
								sqlString = sqlString + randomNumber(10, 1000000).ToString();
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[j] == typeof(System.Int64))
							{
								sqlString = sqlString + randomNumber(10, 1000000).ToString();
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[j] == typeof(System.Double))
							{
								sqlString = sqlString + randomNumber(10, 1000000).ToString();
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[j] == typeof(System.DateTime))
							{
								sqlString = sqlString + "'" + formatDate(randomDate(currentDate, currentDate)) + "'";
							}
							if (tables[getTableNrByName(ParentTable)].dataTypes[j] == typeof(System.String))
							{
								sqlString = sqlString + "'" + randomString(randomNumber(1, tables[getTableNrByName(ParentTable)].maxLengths[j]), true) + "'";
							}
						}

						if (j != cols - 1 && j > 0)
						{
							sqlString = sqlString + ",";
						}
					}

					// Each statement ends with ";" because in block mode several statements share
					// one line.
					sqlString = sqlString + ");";

					// If block proces used
					if (blockSize > 1)
					{
						// First line
						if (i == 0)
						{
							writer.Write("BEGIN ");
						}

						// Write to file
						writer.Write(sqlString);

						// Last sql string in block
						if ((i+1) % blockSize == 0 || i + 1 == count)
						{
							// Same end-of-block test as the multi-row writer: every blockSize rows
							// or at the last row.
							writer.WriteLine(" END;");
							
							// Next block
							if (i + 1 < count)
								writer.Write("BEGIN ");
						}
					}
					else
					{
						// Write to file
						writer.WriteLine(sqlString);
					}
				}

				// Close file streams
				writer.Close();
				theFile.Close();
			}
			catch (Exception)
			{
				if (theFile != null)
					theFile.Close();
				MessageBox.Show("Faili: insert.sql genereerimine ebaõnnestus");
			}
		}

		// Create insert sql string
		public string createInsertSubTableSql(int parentId)
		{
			// Builds one INSERT for ChildTable whose link column gets parentId and whose other
			// columns, except column 0, get random values by the same type rules as the parent
			// generators. It returns the SQL, or an empty string after showing a message on
			// failure.
			DateTime currentDate;
			string sqlString;
			int cols;

			try
			{
				currentDate = new DateTime(2006, 4, 17);

				// Create insert sql string
				sqlString = "INSERT INTO " + tables[getTableNrByName(ChildTable)].tableName + " (";

				// Save # of columns
				cols = tables[getTableNrByName(ChildTable)].columnNames.Length;

				// Create columns sql string
				for (int i = 0; i < cols; i++)
				{
					// Skip first column in string
					if (i >= 1)
					{ 
						// The child's column list also leaves out column 0, which is treated as
						// its generated key.
						sqlString = sqlString + tables[getTableNrByName(ChildTable)].columnNames[i];
					}

					// Dont include fist and last comma
					if (i != cols - 1 && i > 0)
					{
						sqlString = sqlString + ",";
					}
				}

				// Create values sql string
				sqlString = sqlString + ") VALUES (";

				// Create sqlstring for child table
				for (int i = 0; i < cols; i++)
				{
					// First column is autoincremental, reference also
					if (i >= 1 && i != ChildTableRef)
					{
						// Get command string for each table
						if (tables[getTableNrByName(ChildTable)].dataTypes[i] == typeof(System.Int16))
						{
							sqlString = sqlString + randomNumber(10, Int16.MaxValue).ToString();
						}
						if (tables[getTableNrByName(ChildTable)].dataTypes[i] == typeof(System.Int32))
						{
							sqlString = sqlString + randomNumber(10, 1000000).ToString();
						}
						if (tables[getTableNrByName(ChildTable)].dataTypes[i] == typeof(System.Int64))
						{
							sqlString = sqlString + randomNumber(10, 1000000).ToString();
						}
						if (tables[getTableNrByName(ChildTable)].dataTypes[i] == typeof(System.Double))
						{
							sqlString = sqlString + randomNumber(10, 1000000).ToString();
						}
						if (tables[getTableNrByName(ChildTable)].dataTypes[i] == typeof(System.DateTime))
						{
							sqlString = sqlString + "'" + formatDate(randomDate(currentDate, currentDate)) + "'";
						}
						if (tables[getTableNrByName(ChildTable)].dataTypes[i] == typeof(System.String))
						{
							sqlString = sqlString + "'" + randomString(randomNumber(1, tables[getTableNrByName(ChildTable)].maxLengths[i]), true) + "'";
						}
					}

					// Include reference id
					if (i == ChildTableRef)
					{
						// The link column gets the parent's id in place of a random value.
						// Example: ChildTableRef 2 and parentId 57 give "VALUES
						// (<random>,57,...)".
						sqlString = sqlString + parentId.ToString();
					}

					// Dont include fist and last comma
					if (i != cols - 1 && i > 0)
					{
						sqlString = sqlString + ",";
					}
				}

				// This text is run at once by insertButton_Click; it is not written to insert.sql.
				sqlString = sqlString + ");";

				return sqlString;
			}
			catch (Exception)
			{
				// An empty string still reaches ExecuteNonQuery in insertButton_Click, whose catch
				// then stops the insert.
				MessageBox.Show("Alamtabelisse kirje lisamise päringu genereerimine ebaõnnestus");
				return "";
			}
		}

		// Write tables structure
		public void writeTableStructure()
		{
			// Rebuilds tables with one entry per listed table, in list order, recording each
			// column's name, .NET type and MaxLength. The generators, the index handlers and
			// getTableNrByName all read this array.
			string tempTableName;
			int c;
			int cols;

			try
			{
				// The array is replaced as a whole, so tables from an earlier connection are
				// dropped.
				tables = new TableStructure[tablesListBox.Items.Count];

				// Selecft all tables
				// Loop rows
				for (int i = 0; i < tablesListBox.Items.Count; i++)
				{
					// Tables name
					tempTableName = tablesListBox.Items[i].ToString();
						
					// tables db connection
					tables[i].tableName = tempTableName;

					// Select null table
					dataAdapter = new OdbcDataAdapter("SELECT * FROM " + tempTableName + " WHERE 1 = 2", connection);
					// A WHERE clause that no row can meet returns only the schema; AddWithKey adds
					// key and length details, without which MaxLength may stay at its default of
					// -1.
					dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

					// Add creadation schema
					dataSet		= new DataSet();
					// Fill creates the DataTable under the table's name even though no rows come
					// back.
					dataAdapter.Fill(dataSet, tempTableName);


					// Read in table columns types etc.
					dataTable = dataSet.Tables[tempTableName];

					// Save # of columns
					cols = dataTable.Columns.Count;

					// Create for tables
					tables[i].columnNames = new string[cols];
					tables[i].dataTypes = new Type[cols];
					tables[i].maxLengths = new int[cols];

					c = 0;
					// Loop through all columns
					foreach(DataColumn column in dataTable.Columns)
					{
						// Columns are stored in result order; the generators assume column 0 is
						// the generated key.
						tables[i].columnNames[c] = column.ColumnName;
						tables[i].dataTypes[c] = column.DataType;
						// MaxLength is -1 when the provider reports none; the string generators
						// use it as the upper bound for random lengths.
						tables[i].maxLengths[c] = column.MaxLength;

						c++;
					}
				}
			}
			catch (Exception)
			{
				// After a failure the array may be only partly filled, with later entries holding
				// null column arrays.
				MessageBox.Show("Tabelite struktuuri kirjutamine ebaõnnestus");
			}
		}

		// Write table structure to console
		public void writeTableStructureOut()
		{
			// Loop
			for (int i = 0; i < tablesListBox.Items.Count; i++)
			{
				// Table name
				Console.WriteLine(tables[i].tableName);
				
				// Column names
				foreach (string item in tables[i].columnNames)
				{
					Console.Write(item);
					Console.Write(" ");
				}
				Console.WriteLine();

				// Types
				foreach (Type item in tables[i].dataTypes)
				{
					Console.Write(item.ToString());
					Console.Write(" ");
				}
				Console.WriteLine();

				// Max lengths
				foreach (int item in tables[i].maxLengths)
				{
					Console.Write(item);
					Console.Write(" ");
				}
				Console.WriteLine();
			}
		}

		// Format date
		private string formatDate(DateTime time)
		{
			// Gives year.month.day with no zero padding, the dotted order connectButton_Click sets
			// for sessions named "Oracle".
			return time.Year.ToString() + "." + time.Month.ToString() + "." + time.Day.ToString();
		}

		// Read connection strings
		private void readConnectionStrings()
		{
			// Fills connectionNames, the combo box and connectionStrings from conf.txt. A line
			// containing "##" is skipped, one containing a single "#" is a name with its first
			// character removed, so "#X" gives "X", and any other line is a connection string,
			// with strings kept in file order.
			FileStream theFile;
			StreamReader reader;
			string line;

			// Check file
			if (checkFile("conf.txt"))
			{
				// Open file
				theFile = new FileStream("conf.txt", FileMode.Open, FileAccess.Read);

				// Create file stream
				reader = new StreamReader(theFile);

				try
				{
					// Each name also sets the combo box text, so after the loop the last name in
					// the file is selected.
					while (!reader.EndOfStream)
					{
						line = reader.ReadLine();

						// Comment
						if (line.Contains("##"))
						{
						}
						else
						{

							// Names
							if (line.Contains("#"))
							{
								// Substring(1) drops the first character whatever it is, so the
								// "#" must come first on the line.
								databaseComboBox.Text = line.Substring(1);
								databaseComboBox.Items.Add(line.Substring(1));
								connectionNames.Add(line.Substring(1));
							}
							// Connection strings
							else
							{
								// Strings are matched to names only by position, so each name
								// needs exactly one string line.
								connectionStrings.Add(line);
							}
						}
					}
				}
				catch (Exception)
				{
					// Lines read before the failure stay in the lists, and the file is still
					// closed below.
					MessageBox.Show("Faili: conf.txt lugemisel tekkis jama");
				}

				// Close conf.txt
				reader.Close();
				theFile.Close();
			}
			else
			{
				MessageBox.Show("Tühi või puudu konfiguratsiooni fail: conf.txt");
			}
		}

		// Read showTables strings
		private void readShowTablesStrings()
		{
			// Reads showtables.txt into showTablesStrings, skipping any line that contains "#", so
			// the queries themselves cannot contain that character.
			FileStream theFile;
			StreamReader reader;
			string line;


			// Check file
			if (checkFile("showtables.txt"))
			{
				// Open file
				theFile = new FileStream("showtables.txt", FileMode.Open, FileAccess.Read);

				// Create file stream
				reader = new StreamReader(theFile);

				try
				{
					while (!reader.EndOfStream)
					{
						line = reader.ReadLine();
				
						// The kept lines are matched by position to conf.txt's names, so comment
						// lines may go anywhere but query lines must follow the same order.
						if (!line.Contains("#"))
						{
							showTablesStrings.Add(line);
						}
					}
				}
				catch (Exception exceptionInfo)
				{
					MessageBox.Show(exceptionInfo.ToString());
				}

				// Close showtables.txt
				reader.Close();
				theFile.Close();
			}
			else
			{
				MessageBox.Show("Tühi või puudu tabelite päringu fail: showtables.txt");
			}
		}

		// Read identity strings
		private void readIdentityStrings()
		{
			FileStream theFile;
			StreamReader reader;
			string line;

			// Check file
			if (checkFile("identitys.txt"))
			{
				// Open file
				theFile = new FileStream("identitys.txt", FileMode.Open, FileAccess.Read);

				// Create file stream
				reader = new StreamReader(theFile);

				try
				{
					while (!reader.EndOfStream)
					{
						line = reader.ReadLine();
				
						// Lines containing "#" are comments; the rest are the identity queries,
						// one per system, in conf.txt's order.
						if (!line.Contains("#"))
						{
							identityStrings.Add(line);
						}
					}
				}
				catch (Exception exceptionInfo)
				{
					MessageBox.Show(exceptionInfo.ToString());
				}

				// Close identitys.txt
				reader.Close();
				theFile.Close();
			}
			else
			{
				MessageBox.Show("Tühi või puudu identity fail: identitys.txt");
			}
		}

		// Close data base form and application
		private void quitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Closing the form raises FormClosed, which closes the connection and deletes
			// insert.sql.
			this.Close();
		}

		/// <summary>
		/// Loads the three configuration files in order, then disables every action button until a
		/// connection is made, which keeps handlers from using a null connection or command.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Read connection strings
				readConnectionStrings();

				// Read showTables strings
				readShowTablesStrings();

				// Read identity strings
				readIdentityStrings();

				// No databases in conf.txt
				if (databaseComboBox.Items.Count == 0)
				{
					// With no system names, connecting is impossible, so the connect button stays
					// off.
					connectButton.Enabled = false;
				}

				// SQL
				executeButton.Enabled = false;
				// Generate data
				generateButton.Enabled = false;
				// Drop indexes
				dropIndexButton.Enabled = false;
				// Create indexes
				createIndexButton.Enabled = false;
				// Truncate tables
				truncateTableButton.Enabled = false;
				// Insert
				insertButton.Enabled = false;
				// DisConnect
				disconnectButton.Enabled = false;
				// Insert into other table
				insertToAnotherTableButton.Enabled = false;

			}
			catch (Exception)
			{
			}
	}

		// Disconnect
		private void disconnectButton_Click(object sender, System.EventArgs e)
		{
			// Closes the connection and puts the form back into its before-connect state: table
			// list emptied, action buttons disabled, query box and grid cleared.
			try
			{
				// Close connection
				connection.Close();

				// Connect
				connectButton.Enabled = true;
				// SQL
				executeButton.Enabled = true;
				// Clear tables
				tablesListBox.Items.Clear();
				// DisConnect
				disconnectButton.Enabled = false;
				// SQL
				executeButton.Enabled = false;
				// Generate data
				generateButton.Enabled = false;
				// Drop indexes
				dropIndexButton.Enabled = false;
				// Create indexes
				createIndexButton.Enabled = false;
				// Truncate tables
				truncateTableButton.Enabled = false;
				// Insert
				insertButton.Enabled = false;
				// Insert into other table
				insertToAnotherTableButton.Enabled = false;

				// Clear textboxes
				sqlRichTextBox.Clear();
				// Unbinding the grid drops the rows shown from the closed connection.
				dataGridView1.DataSource = null;
			}
			catch (Exception)
			{
				MessageBox.Show("Ühenduse lõpetamisel tekkis mingi jama");
			}
		}

		// Insert using bind variables
		public void insertUsingBindVariable()
		{
			// Inserts RecordCount random rows into ParentTable through one parameterised INSERT,
			// appending a header and cumulative "count;milliseconds" lines to results.txt. No
			// child rows are written on this path.
			FileStream theFile;
			StreamWriter writer = null;
			string sqlString;
			int cols;
			OdbcParameter[] param;
			int c;
			int insertCounter, j, k;
			DateTime timeItStarted, timeItStopped;
			TimeSpan totalTime;

			try
			{
				// Open or create file results.txt
				theFile	= new FileStream("results.txt", FileMode.Append, FileAccess.Write);

				// Create file stream
				writer	= new StreamWriter(theFile);

				sqlString = "INSERT INTO " + tables[getTableNrByName(ParentTable)].tableName + " (";

				// Save # of columns
				cols = tables[getTableNrByName(ParentTable)].columnNames.Length;

				// One parameter per column after column 0; a one-column table gives an empty array
				// and an empty VALUES list.
				param = new OdbcParameter[cols - 1];

				for (c = 0; c < cols; c++)
				{
					if (c > 0)
					{
						sqlString = sqlString + tables[getTableNrByName(ParentTable)].columnNames[c];
					}
					if (c != cols - 1 && c > 0)
					{
						sqlString = sqlString + ",";
					}
				}

				// Create values clause
				sqlString = sqlString + ") VALUES (";

				// Add ? to strings
				for (c = 0; c < cols; c++)
				{
					// Exclude identitys
					if (c > 0)
					{
						// ODBC parameters are matched by position to the "?" marks, so param[k]
						// must go with column k+1.
						sqlString = sqlString + "?";
					}
					if (c != cols - 1 && c > 0)
					{
						sqlString = sqlString + ",";
					}
				}

				// Create values clause
				sqlString = sqlString + ")";

				// The command is replaced, so the shared command used by the other handlers now
				// points at this INSERT.
				command = new OdbcCommand(sqlString, connection);

				// Save time it started
				timeItStarted = DateTime.Now;

				// Count inserted rows
				insertCounter = 0;

				// Console write
				Console.WriteLine(databaseComboBox.Text);

				// Write test start
				writer.WriteLine("Test: Kirjete sisestamine, kasutades bind muutujaid");
				writer.WriteLine();
					
				// Write system name
				writer.WriteLine(databaseComboBox.Text);
				writer.WriteLine();

				// Insert until goal at
				for (j = 0; j < RecordCount; j++)
				{
					// New parameter objects are made for every row, with fresh random values, and
					// added in column order.
					for (k = 0; k < cols - 1; k++)
					{
						// The parameter's DbType is inferred from the column's .NET type object
						// given as its value argument.
						param[k] = new OdbcParameter(tables[getTableNrByName(ParentTable)].columnNames[k+1], 
								tables[getTableNrByName(ParentTable)].dataTypes[k+1]);

						// Not identity
						if (tables[getTableNrByName(ParentTable)].dataTypes[k+1] == typeof(System.Int16))
						{
							param[k].Value = randomNumber(10, Int16.MaxValue);
						}
						if (tables[getTableNrByName(ParentTable)].dataTypes[k+1] == typeof(System.Int32))
						{
							param[k].Value = randomNumber(10, 1000000);
						}
						if (tables[getTableNrByName(ParentTable)].dataTypes[k+1] == typeof(System.Int64))
						{
							param[k].Value = randomNumber(10, 1000000);
						}
						if (tables[getTableNrByName(ParentTable)].dataTypes[k+1] == typeof(System.Double))
						{
							// Double columns get whole numbers, as in the file generators.
							param[k].Value = randomNumber(10, 1000000);
						}
						if (tables[getTableNrByName(ParentTable)].dataTypes[k+1] == typeof(System.DateTime))
						{
							// Date columns get the current time here, unlike the file generators.
							param[k].Value = DateTime.Now;
						}
						if (tables[getTableNrByName(ParentTable)].dataTypes[k+1] == typeof(System.String))
						{
							// Same length rule as the file generators: from 1 to one below
							// MaxLength.
							param[k].Value = randomString(randomNumber(1, tables[getTableNrByName(ParentTable)].maxLengths[k+1]), true);
						}

						// Add parameter
						command.Parameters.Add(param[k]);
					}

					// Prepare command
					command.Prepare();

					// Execute, ignore parens
					command.ExecuteNonQuery();

					insertCounter++;

					// Timings are measured from the loop start, so each line is the total elapsed
					// time; with writeOutStep 1000 lines appear at 1000, 2000 and so on.
					if (insertCounter % writeOutStep == 0)
					{
						// Save time it ended
						timeItStopped = DateTime.Now;

						totalTime = timeItStopped - timeItStarted;

						// Write to console
						Console.WriteLine(insertCounter + ";" + totalTime.TotalMilliseconds);

						// Write to file
						writer.WriteLine(insertCounter + ";" + totalTime.TotalMilliseconds);
					}

					// Clear command parameters
					command.Parameters.Clear();
				}

				// Empty line
				writer.WriteLine();
				
				// Close stream
				writer.Close();
				// Parameters are cleared after each row so the next row's Add calls start from an
				// empty list.
				theFile.Close();
			}
			catch (Exception)
			{
				// Closing the writer also closes the FileStream under it, so header lines already
				// written are kept.
				if (writer != null)
					writer.Close();
				MessageBox.Show("Andmete sisestamine ebaõnnestus");
			}
		}

		// Insert create sql to db
		private void insertButton_Click(object sender, System.EventArgs e)
		{
			// Replays insert.sql one line per ExecuteNonQuery and, when a child table is set, adds
			// random child rows after each line. It writes the same cumulative timing lines to
			// results.txt, or hands off to insertUsingBindVariable when UseBindVariable is set.
			FileStream theFile;
			StreamWriter writer = null;
			FileStream theFile2;
			StreamReader reader = null;
			int insertCounter;
			DateTime timeItStarted, timeItStopped;
			TimeSpan totalTime;

			// The bind-variable path does not read insert.sql, so it runs even when the file is
			// missing.
			if (UseBindVariable == true)
			{
				insertUsingBindVariable();
				return;
			}

			// If insert.sql exists
			if (checkFile("insert.sql"))
			{
				// Open or create file
				theFile = new FileStream("results.txt", FileMode.Append, FileAccess.Write);

				// Create file stream
				writer = new StreamWriter(theFile);
				
				// Open file
				theFile2 = new FileStream("insert.sql", FileMode.Open, FileAccess.Read);

				// Create file stream
				reader = new StreamReader(theFile2);

				// Save time it started
				timeItStarted = DateTime.Now;
				


				// Counts file lines, not rows, so in block mode each timing step covers blockSize
				// rows.
				insertCounter = 0;

				// Write start charcateristcis into results.txt
				try
				{
					// Console write
					Console.WriteLine(databaseComboBox.Text);

					// Write test start
					writer.WriteLine("Test: Kirjete sisestamine");
					writer.WriteLine();
					
					// Write system name
					writer.WriteLine(databaseComboBox.Text);
					writer.WriteLine();

					// Execute to end of file
					while (!reader.EndOfStream)
					{
						// The whole line is one statement, which is why the generators put a whole
						// block on one line.
						command.CommandText = reader.ReadLine();
						// The shared reader is closed before each use of command.
						dataReader.Close();

						// Execute
						command.ExecuteNonQuery();

						insertCounter++;

						// Connected table
						if (ChildTable != "")
						{
								// For each parent line, the system's identity query fetches the
								// new key and then a random number of child rows from SubRecMin up
								// to SubRecMax minus one is inserted with it.
								int result;
								int tempRows;

								// Random amoun of rows
								int rowCount = randomNumber(SubRecMin, SubRecMax);

								// Nullify result
								result = -1;

								// Get last inserted id
								command.CommandText = getIdentity(databaseComboBox.Text);

								// Read response
								dataReader = command.ExecuteReader();

								// Read data
								while (dataReader.Read())
								{
									// If the identity query returns several rows the last one
									// wins; if it returns none, result stays -1 and no child rows
									// are written.
									result = int.Parse(dataReader[0].ToString());
								}

								// Choose random rows to insert
								for (tempRows = 0; tempRows < rowCount; tempRows++)
								{
									// Prosess response
									// If exception not insert
									if (result != -1)
									{
										// Each child row is a fresh INSERT with new random values
										// and the same parent id.
										command.CommandText = createInsertSubTableSql(result);
										dataReader.Close();

										// Execute
										command.ExecuteNonQuery();
									}
									else
									{
										// Without a parent id the remaining child rows for this
										// line are skipped.
										break;
									}
								}
						}

						// Timing lines include the child inserts done since the last step.
						if (insertCounter % writeOutStep == 0)
						{
							// Save time it ended
							timeItStopped = DateTime.Now;

							totalTime = timeItStopped - timeItStarted;

							// Write to console
							Console.WriteLine(insertCounter + ";" + totalTime.TotalMilliseconds);

							// Write to file
							writer.WriteLine(insertCounter + ";" + totalTime.TotalMilliseconds);
						}
					}
				}

				catch (Exception)	
				{
					// After a failure the loop stops, but the rows already inserted stay and the
					// streams are still closed below.
					MessageBox.Show("Andmete sisestamine ebaõnnestus");
				}

				// Close doc connection
				reader.Close();
				// The insert.sql stream is closed here, not in the try, so it is released even
				// after a failed statement.
				theFile2.Close();

				// Empty line
				writer.WriteLine();
				
				// Close hard connection
				writer.Close();
				theFile.Close();
			}
			else
			{
				MessageBox.Show("Enne sisestamist tuleb andmed genereerida");
			}
		}

		// Check if file exists or is empty
		private bool checkFile(string fileName)
		{
			// Returns true only when the file exists and holds at least one byte; an empty file
			// counts as missing.
			FileStream theFile;

			// Check if file exists
			if (File.Exists(fileName))
			{
				// Open
				theFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);

				// The length test needs the file opened; it is closed on both branches.
				if (theFile.Length > 0)
				{
					// Close the file
					theFile.Close();
					return true;
				}
				else
				{
					theFile.Close();
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		// Insert all
		private void insertAllButton_Click(object sender, System.EventArgs e)
		{
			// Loop
			for (int i = 0; i < databaseComboBox.Items.Count; i++)
			{
				// For every configured system in turn: disconnect if connected, select the next
				// name, connect, then run the same insert as the insert button. The same
				// insert.sql is replayed into each system.
				if (disconnectButton.Enabled)
				{
					// Disconnect
					disconnectButton_Click(null, null);
				}
				// Update repaints the form so the chosen name and button states show while the
				// long insert runs.
				this.Update();

				// Choose dbsys
				databaseComboBox.Text = (string)connectionNames[i];
				// The name is taken from connectionNames by position, which has the same order and
				// count as the combo box items.
				this.Update();

				// Connect dbsys
				connectButton_Click(null, null);
				this.Update();

				// Insert data
				this.insertButton_Click(null, null);
			}

			// Done
			MessageBox.Show("Sisestamine kõikidesse andmebaasidesse on lõpetatud");
		}

		// Generate sql?
		private void generateButton_Click(object sender, System.EventArgs e)
		{
			// Deletes any existing insert.sql, checks the checked tables, sets parent and child,
			// then opens GenerateForm. The insert button is enabled afterwards only if insert.sql
			// exists again or bind variables are on.
			int result;

			// Remove insert.sql
			if (checkFile("insert.sql"))
			{
				// Deleting first means the existence test below shows whether new data was written
				// during this click.
				File.Delete("insert.sql");
			}

			// Too mny tables selected
			if (tablesListBox.CheckedItems.Count > 2)
			{
				// Only one or two tables can be checked, since there is at most one parent and one
				// child.
				MessageBox.Show("Valida saab maksimaalselt kaks tabelit");
				return;
			}

			// Find parent and child tables
			result = findParentAndChildTable();

			// No selects
			if (tablesListBox.CheckedItems.Count == 0)
			{
				// This test comes after findParentAndChildTable, which returns -1 for zero checked
				// tables; the message here is what the user sees.
				MessageBox.Show("Pead valima vähemalt ühe tabeli, et andmeid sisestada");
				return;
			}

			// No connection found
			if (result == 0)
			{
				// Two tables are checked, but neither has a <other>_id column.
				MessageBox.Show("Tabelite vahel puudub seos");
				return;
			}

			// Big problem
			if (result != -1)
			{
				// A result of 1 gets here; -1 has already shown its own message inside
				// findParentAndChildTable.
				GenerateForm.ShowForm();

				// Kept off until the check below confirms data exists to insert.
				insertButton.Enabled = false;

				// Everything done, insert may procede
				// Or use bind variable
				if (checkFile("insert.sql") == true || UseBindVariable == true) 
				{
					// Shown only when insert.sql exists again or bind variables are on.
					MessageBox.Show("Andmed genereeritud");

					insertButton.Enabled = true;
				}
			}
		}

		// Show help form	
		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// ShowDialog blocks until the About window closes; it is then disposed at once.
			About about = new About();
			about.ShowDialog();
			about.Dispose();
		}

		// Edit SQL and show in data grid view
		private void executeButton_Click(object sender, System.EventArgs e)
		{
			// Runs the query box text: statements starting with "SELECT" or "SHOW" are filled into
			// the grid, and any other text runs as a non-query. Several handlers call this with
			// null arguments after setting the box text.
			int tableNr = 0;

			// Find table
			for(int i = 0; i < tablesListBox.Items.Count; i++)
			{
				// Uses the highlighted list item, not a checked one; with none highlighted, item 0
				// names the grid's table.
				if (tablesListBox.GetSelected(i))
				{
					tableNr = i;
					break;
				}
			}

			// If there is an query to do
			if (sqlRichTextBox.Text.Length > 6)
			{
				// Texts of 6 characters or fewer are ignored. The reader is closed so command can
				// be reused.
				dataReader.Close();
				command.CommandText = sqlRichTextBox.Text;

				// Returns data
				string start   = sqlRichTextBox.Text.Substring(0, 6);
				// The tests are case-sensitive; typed keywords separated by spaces are already
				// uppercased by the TextChanged handler.
				string showStart = sqlRichTextBox.Text.Substring(0, 4);

				// Example: "SELECT * FROM arve" fills the grid, while "TRUNCATE TABLE arve" goes
				// to ExecuteNonQuery.
				if (start == "SELECT" || showStart == "SHOW")
				{
					try
					{
						// A selected table name
						string tableName = tablesListBox.Items[tableNr].ToString();
						string usedCommand = sqlRichTextBox.Text;

						// Create data adapter
						dataAdapter = new OdbcDataAdapter(usedCommand, connection);
					
						dataSet = new DataSet();
						// The result is stored under the highlighted table's name so the grid can
						// bind to that DataTable.
						dataAdapter.Fill(dataSet, tableName);

						// Set and refresh datasource
						dataGridView1.DataSource = dataSet.Tables[tableName].DefaultView;
						dataGridView1.Refresh();
						dataAdapter.Update(dataSet, tableName);
					}
					catch (System.Exception)
					{
						MessageBox.Show("Päringu teostamine ebaõnnestus");
					}
				}
				else
				{
					try
					{
						// Failures show a message for each statement; callers such as the truncate
						// and index loops go on with the next one.
						command.ExecuteNonQuery();
					}
					catch (System.Exception)
					{
						MessageBox.Show("Päringu teostamine ebaõnnestus");
					}
				}
			}
		}

		// Connect event
		private void connectButton_Click(object sender, System.EventArgs e)
		{
			// Try and connect, get data
			try
			{
				// Create database connection
				connection	= new OdbcConnection(getConnectionString(databaseComboBox.Text));
				// The connection string is looked up by the combo box text, which must exactly
				// match a name from conf.txt.
				connection.Open();

				// List user tables?
				command	    = new OdbcCommand(showTables(databaseComboBox.Text), connection);

				// Read response
				dataReader = command.ExecuteReader();

				// Read data
				while (dataReader.Read())
				{
					// Each row's first column is a table name; names are lowercased, which the
					// case-insensitive getTableNrByName allows for.
					tablesListBox.Items.Add(dataReader[0].ToString().ToLower());
				}

				// Set date to yyyy.mm.dd for oracle
				if (databaseComboBox.Text == "Oracle")
				{
					// Sessions for the name "Oracle" are set to take dates in year.month.day
					// order, matching formatDate's output in insert.sql.
					command.CommandText = "alter session set NLS_DATE_FORMAT='yyyy.mm.dd'";
					dataReader.Close();
					command.ExecuteNonQuery();
				}

				// Write table structure
				// Track table sizes
				writeTableStructure();

				// Store table counts
				TableCount = tablesListBox.Items.Count;

				// New connectButton
				connectButton.Enabled = false;
				// Disconnect
				disconnectButton.Enabled = true;
				// Execute SQL
				executeButton.Enabled = true;
				// Generate insert.sql
				generateButton.Enabled = true;
				// Clear tables
				truncateTableButton.Enabled = true;
				// Drop index
				dropIndexButton.Enabled = true;
				// Create index
				createIndexButton.Enabled = true;
				// Insert into another table
				insertToAnotherTableButton.Enabled = true;

				// If insert.sql exists
				if (checkFile("insert.sql"))
				{
					// Enable insert button
					insertButton.Enabled = true;
				}

				// Create random
				random = new Random(100);
			}
			// Ex
			catch (Exception)
			{
				// A failed connect closes the connection, and the action buttons keep their
				// before-connect state.
				if (connection != null)
					connection.Close();
				MessageBox.Show("Ühendamisel tekkis mingi jama");
			}
		}

		// Make sql words capital
		private void sqlRichTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Print text
			string tempText = sqlRichTextBox.Text;

			// Splits the text on single spaces, uppercases the listed SQL keywords and joins the
			// words again, each followed by one space. Words split by newlines or tabs stay as one
			// word and are not matched.
			string newText = "";
			
			// Split
			string[] tempLines = tempText.Split(new Char[] {' '});

			// Loop through temp
			for (int i = 0; i < tempLines.Length; i++)
			{
				// Add upper case
				if (    tempLines[i].ToLower() == "select" 
					 || tempLines[i].ToLower() == "into"
					 || tempLines[i].ToLower() == "from"
					 || tempLines[i].ToLower() == "by"
					 || tempLines[i].ToLower() == "insert"
					 || tempLines[i].ToLower() == "values"
					 || tempLines[i].ToLower() == "drop" 
					 || tempLines[i].ToLower() == "table" 
					 || tempLines[i].ToLower() == "create" 
					 || tempLines[i].ToLower() == "truncate" 
					 || tempLines[i].ToLower() == "update" 
					 || tempLines[i].ToLower() == "on"
					 || tempLines[i].ToLower() == "trigger" 
					 || tempLines[i].ToLower() == "for"
					 || tempLines[i].ToLower() == "before"
					 || tempLines[i].ToLower() == "each"
					 || tempLines[i].ToLower() == "with"
					 || tempLines[i].ToLower() == "start"
					 || tempLines[i].ToLower() == "not"
					 || tempLines[i].ToLower() == "null"
					 || tempLines[i].ToLower() == "primary"
					 || tempLines[i].ToLower() == "key"
					 || tempLines[i].ToLower() == "constraint"
					 || tempLines[i].ToLower() == "foreign"
					 || tempLines[i].ToLower() == "sequence"
					 || tempLines[i].ToLower() == "set"
					 || tempLines[i].ToLower() == "show"
					)
				{

					// Each word, changed or not, is followed by one space, so newText is always
					// one space longer than the rejoined input.
					newText = newText + tempLines[i].ToUpper();
					newText = newText + " ";
				}
				else
				{
					
					newText = newText + tempLines[i];
					newText = newText + " ";
				}
			}
			
			// Setting Text raises this event again; the test stops the loop. Example: "select x"
			// becomes "SELECT x ", and on the second call the split yields a trailing empty word,
			// so newText equals the text plus a space and nothing is set.
			if (tempText + " " != newText)
			{
				// Text with no lowercase keywords gives back the same text plus one space, which
				// fails the test above, so plain typing is left alone.
				sqlRichTextBox.Text = newText;

				// Reset cursor position
				sqlRichTextBox.SelectionStart = sqlRichTextBox.Text.Length;
			}
		}

		// Get table array nr by name
		public int getTableNrByName(string name)
		{
			// Loop thorugh
			for (int i = 0; i < tables.Length; i++)
			{
				// Case-insensitive, so a name in any case finds its entry; the first match wins.
				if (tables[i].tableName.ToLower() == name.ToLower())
				{
					return i;
				}
			}

			// Table not found
			MessageBox.Show("Sellist tabeli nime ei eksisteeri: " + name);
			// A missing name shows a message and returns -1; handlers that check for -1 skip that
			// table.
			return -1;
		}

		// Clear truncate tables
		private void truncateTableButton_Click(object sender, System.EventArgs e)
		{
			// Truncates each checked table through executeButton_Click. On systems whose name does
			// not contain "MySQL", arve is truncated with its child arve_rida while the foreign
			// key between them is dropped and then added again.
			int tableCounter;

			// With nothing checked a message is shown, and the loop then runs zero times.
			try
			{
				// No tabl selected
				if (tablesListBox.CheckedItems.Count == 0)
					MessageBox.Show("Palun valige tabel(id)");

				// Loop through tables
				for (tableCounter = 0; tableCounter < tablesListBox.CheckedItems.Count; tableCounter++)
				{
					// Table exists
					if (getTableNrByName(tablesListBox.CheckedItems[tableCounter].ToString()) != -1)
					{
						// The foreign key from arve_rida blocks truncating arve, so it is dropped
						// first on these systems and added again afterwards.
						if (!databaseComboBox.Text.Contains("MySQL"))
						{
							// Set sql
							if (tablesListBox.CheckedItems[tableCounter].ToString() == "arve")
							{
								// Drop constraint
								sqlRichTextBox.Text = "ALTER TABLE arve_rida DROP CONSTRAINT fk_arve_rida_arve;";
								// Each step goes through executeButton_Click, so a failing step
								// shows a message and the next one still runs.
								this.executeButton_Click(null, null);

								//Tend to tables
								sqlRichTextBox.Text = "TRUNCATE TABLE arve";
								this.executeButton_Click(null, null);
								sqlRichTextBox.Text = "TRUNCATE TABLE arve_rida";
								this.executeButton_Click(null, null);

								// Add constraint
								sqlRichTextBox.Text = "ALTER TABLE arve_rida ADD CONSTRAINT fk_arve_rida_arve FOREIGN KEY "
													+ "(arve_id) REFERENCES arve(arve_id) ON DELETE CASCADE;";
								this.executeButton_Click(null, null);
							}
							else
							{
								// Other tables are truncated on their own; any foreign keys on
								// them are left unchanged.
								sqlRichTextBox.Text = "TRUNCATE TABLE " + tablesListBox.CheckedItems[tableCounter].ToString();
								this.executeButton_Click(null, null);
							}
						}
						else
						{
							sqlRichTextBox.Text = "TRUNCATE TABLE " + tablesListBox.CheckedItems[tableCounter].ToString();
							this.executeButton_Click(null, null);
						}
					}
					else
					{
						MessageBox.Show("Tabelit " + tablesListBox.CheckedItems[tableCounter].ToString() + " ei eksisteeri");
					}
				}
				// Clear sqlRichTextBox
				sqlRichTextBox.Text = "";
			}
			catch (System.Exception)
			{
				MessageBox.Show("Tabeli tühjendamine ebaõnnestus");
			}
		}

		// Drop indexes
		private void dropIndexButton_Click(object sender, System.EventArgs e)
		{
			// Drops indexes named IX_<table>_<column>, lowercased, for each checked table, the
			// names createIndexButton_Click uses; the DROP INDEX syntax depends on which name the
			// system's label contains.
			int tableCounter, tableSelected, columnCount;

			try
			{
				// No tabl selected
				if (tablesListBox.CheckedItems.Count == 0)
					MessageBox.Show("Palun valige tabel(id)");

				// Loop through tables
				for (tableCounter = 0; tableCounter < tablesListBox.CheckedItems.Count; tableCounter++)
				{
					// Table to do	
					tableSelected = getTableNrByName(tablesListBox.CheckedItems[tableCounter].ToString());

					// Table exists
					if (tableSelected != -1)
					{
						// Loop columns of the table
						for (columnCount = 0; columnCount < tables[tableSelected].columnNames.Length; columnCount++)		
						{
							// For MySQL and SQL Server
							if (databaseComboBox.Text.Contains("MySQL") || databaseComboBox.Text.Contains("Microsoft"))
							{
								// Systems whose name contains "MySQL" or "Microsoft" take "DROP
								// INDEX name ON table", for example "DROP INDEX IX_arve_arve_id ON
								// arve", for every column.
								sqlRichTextBox.Text = "DROP INDEX IX_" + tables[tableSelected].tableName.ToLower()
													+ "_" + tables[tableSelected].columnNames[columnCount].ToLower()
													+ " ON " + tables[tableSelected].tableName.ToLower();
								Console.WriteLine(sqlRichTextBox.Text);
								this.executeButton_Click(null, null);
							}
							else
							{
								// For Sybase
								if (databaseComboBox.Text.Contains("Sybase") )
								{	
								// "Sybase" names take "table.indexname" form and also include
								// column 0.
								sqlRichTextBox.Text = "DROP INDEX " + tables[tableSelected].tableName.ToLower()
													+ ".IX_" 
													+ tables[tableSelected].tableName.ToLower()
													+ "_" + tables[tableSelected].columnNames[columnCount].ToLower();
								Console.WriteLine(sqlRichTextBox.Text);
								this.executeButton_Click(null, null);
								}
								else
								{
									// First column is skipped
									if (columnCount > 0)
									{
										// Other systems use "DROP INDEX name" alone and skip
										// column 0, the one column createIndexButton_Click leaves
										// out for "Oracle".
										sqlRichTextBox.Text = "DROP INDEX IX_" + tables[tableSelected].tableName.ToLower()
															+ "_" + tables[tableSelected].columnNames[columnCount].ToLower();
										Console.WriteLine(sqlRichTextBox.Text);
										this.executeButton_Click(null, null);
									}
								}
							}
						}
					}
					else
					{
						MessageBox.Show("Tabelit " + tablesListBox.CheckedItems[tableCounter].ToString() + " ei eksisteeri");
					}
				}
				// Clear sqlRichTextBox
				sqlRichTextBox.Text = "";
			}
			catch (System.Exception)
			{
				MessageBox.Show("Indeksi kustutamine ebaõnnestus");
			}
		}

		// Create indexes
		private void createIndexButton_Click(object sender, System.EventArgs e)
		{
			// Creates one single-column index per column of each checked table, named
			// IX_<table>_<column> in lowercase, and writes each statement to the console.
			int tableCounter, tableSelected, columnCount;

			try
			{
				// No tabl selected
				if (tablesListBox.CheckedItems.Count == 0)
					MessageBox.Show("Palun valige tabel(id)");

				// Loop through tables
				for (tableCounter = 0; tableCounter < tablesListBox.CheckedItems.Count; tableCounter++)
				{
					// Get index
					tableSelected = getTableNrByName(tablesListBox.CheckedItems[tableCounter].ToString());

					// Table exists
					if (tableSelected != -1)
					{
						// Loop through colulmns
						for (columnCount = 0; columnCount < tables[tableSelected].columnNames.Length; columnCount++)		
						{
							// Example: table arve, column summa gives "CREATE INDEX IX_arve_summa
							// ON arve(summa);".
							sqlRichTextBox.Text = "CREATE INDEX IX_" + tables[tableSelected].tableName.ToLower()
															+ "_" + tables[tableSelected].columnNames[columnCount].ToLower()
															+ " ON " + tables[tableSelected].tableName.ToLower() + "("
															+ tables[tableSelected].columnNames[columnCount].ToLower() + ");";
							Console.WriteLine(sqlRichTextBox.Text);

							// For the name "Oracle", column 0 is skipped; every other system gets
							// an index on all columns, column 0 included.
							if (databaseComboBox.Text != "Oracle" || columnCount > 0)
							{
								// Oracle skips the first column
								this.executeButton_Click(null, null);
							}
						}
					}
					else
					{
						MessageBox.Show("Tabelit " + tablesListBox.CheckedItems[tableCounter].ToString() + " ei eksisteeri");
					}
				}
				// Clear sqlRichTextBox
				sqlRichTextBox.Text = "";
			}
			catch (System.Exception)
			{
				MessageBox.Show("Indeksi loomine ebaõnnestus");
			}
		}

		// Truncate tables of all dbsys
		private void truncateTableToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// For every configured system: reconnect, drop the arve_rida foreign key where the
			// name lacks "MySQL", truncate every table in tables, checked or not, then add the key
			// again.
			int dbCounter, tableCounter;

			try
			{
				// Loop through dbsys-s
				for (dbCounter = 0; dbCounter < databaseComboBox.Items.Count; dbCounter++)
				{
					// Is connected
					if (disconnectButton.Enabled)
					{
						// Disconnect
						disconnectButton_Click(null, null);
					}

					// Set dbsys
					databaseComboBox.Text = (string)connectionNames[dbCounter];

					// Not connected
					if (connectButton.Enabled)
					{
						// Connect
						this.connectButton_Click(null, null);
					}

					// If not MySQL
					if (!databaseComboBox.Text.Contains("MySQL"))
					{
						// Drop constraint
						sqlRichTextBox.Text = "ALTER TABLE arve_rida DROP CONSTRAINT fk_arve_rida_arve;";
						// The constraint is dropped before any truncate, so the table order below
						// does not matter.
						this.executeButton_Click(null, null);
					}

					// Loop through tables
					for (tableCounter = 0; tableCounter < tables.Length; tableCounter++)
					{
						// Trunmcar tabel name
						sqlRichTextBox.Text = "TRUNCATE TABLE " + tables[tableCounter].tableName;
						// Table names come from the tables array filled for this connection, so
						// each system truncates its own tables.
						this.executeButton_Click(null, null);
					}

					// If not MySQL
					if (!databaseComboBox.Text.Contains("MySQL"))
					{
						// Add constraint
						sqlRichTextBox.Text = "ALTER TABLE arve_rida ADD CONSTRAINT fk_arve_rida_arve FOREIGN KEY "
											+ "(arve_id) REFERENCES arve(arve_id) ON DELETE CASCADE;";
						// The key is added again only after all tables are empty, so no rows can
						// break it.
						this.executeButton_Click(null, null);
					}
					// The query box is cleared for each system.
					sqlRichTextBox.Text = "";
				}
			}
			catch (System.Exception)
			{
				MessageBox.Show("Tabelite tühjendamine ebaõnnestus");
			}
		}

		// Insert data all dbsys-s
		private void insertAllToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Loop
			for (int i = 0; i < databaseComboBox.Items.Count; i++)
			{
				// Same loop as insertAllButton_Click but without the closing message.
				if (disconnectButton.Enabled)
				{
					// Disconnect
					disconnectButton_Click(null, null);
				}
				this.Update();

				// Choose dbsys
				databaseComboBox.Text = (string)connectionNames[i];
				this.Update();

				// Connect dbsys
				connectButton_Click(null, null);
				this.Update();

				// Insert data
				insertButton_Click(null, null);
			}
		}

		// Insert table to another table
		private void insertToAnotherTableButton_Click(object sender, System.EventArgs e)
		{
			// No tabl selected
			if (tablesListBox.CheckedItems.Count == 0)
				MessageBox.Show("Valige tabel, millest andmed võetakse");
			else if (tablesListBox.CheckedItems.Count == 1)
			{
				// The table to copy from is kept in SelectedTable before TableSelectForm is shown.
				SelectedTable = tablesListBox.CheckedItems[0].ToString();

				// Shown only when exactly one table is checked; none or several show a message
				// instead.
				TableSelectForm.ShowForm();
			}
			else
			{
				MessageBox.Show("Valida saab maksimaalselt ühe tabeli, millest andmed võetakse");
			}
		}

		// Insert data from one table to another table
		public void insertToAnotherTable(string table)
		{
			// Copies all rows of SelectedTable into table with a single INSERT ... SELECT and
			// appends "rows;milliseconds" to results.txt, for example "50000;1234". The timing
			// covers only the one ExecuteNonQuery.
			FileStream theFile;
			StreamWriter writer = null;
			int number;

			// Save time it started
			DateTime timeItStarted;

			// Save time it ended
			DateTime timeItStopped;

			// spenth time
			TimeSpan totalTime;

			// Main try
			try
			{
				// Open or create file results.txt
				theFile = new FileStream("results.txt", FileMode.Append, FileAccess.Write);

				// Create file stream
				writer = new StreamWriter(theFile);

				// Console write
				Console.WriteLine(databaseComboBox.Text);

				// Write start charcateristcis into results.txt
				// Write test start
				writer.WriteLine("Test: Andmete sisestamine ühest tabelist teise");
				writer.WriteLine();
					
				// Write system name
				writer.WriteLine(databaseComboBox.Text);
				writer.WriteLine();

				// Create insert
				command.CommandText = "INSERT INTO " + table + " SELECT ";

				// List columns for ms server
				if (databaseComboBox.Text.Contains("Microsoft SQL Server"))
				{
					// Add collumn names to sql string
					for (int i = 0; i < tables[getTableNrByName(SelectedTable)].columnNames.Length; i++)
					{
						if (i > 0)
						{
							// For names containing "Microsoft SQL Server", columns 1 to n-1 of the
							// source are listed and column 0, the generated key, is left out; the
							// target then fills in its own key.
							command.CommandText += tables[getTableNrByName(SelectedTable)].columnNames[i];
						}
						
						// Add comma
						if (i > 0 && i < tables[getTableNrByName(SelectedTable)].columnNames.Length - 1)
						{
							command.CommandText += ",";
						}
					}
				}
				else
				{
					// Other systems copy with "*", so both tables need the same columns in the
					// same order; checkTableIdentity tests count and names.
					command.CommandText += "*";
				}
				
				// Add rest part
				command.CommandText += " FROM " + SelectedTable;

				// Close data reader
				dataReader.Close();

				// Set command timeout
				command.CommandTimeout = 1800;

				// Save time it started
				timeItStarted = DateTime.Now;
				
				// Execute
				number = command.ExecuteNonQuery();
				// ExecuteNonQuery returns the number of rows the INSERT affected.
				Console.Write(number);
				writer.Write(number);

				// Save time it ended
				timeItStopped = DateTime.Now;

				// Calculate total time
				totalTime = timeItStopped - timeItStarted;

				// A CommandTimeout of 1800 seconds lets long copies finish before ODBC cancels
				// them.
				Console.WriteLine(";" + totalTime.TotalMilliseconds);
				writer.WriteLine(";" + totalTime.TotalMilliseconds);

				// Empty line
				writer.WriteLine();

				// Close file connections
				writer.Close();
				theFile.Close();

				MessageBox.Show("Tabelisse " + table + " andmete sisestamine õnnestus");
			}
			catch (System.Exception)
			{
				if (writer != null)
					writer.Close();
				MessageBox.Show("Tabelisse " + table + " andmete sisestamine ebaõnnestus");
			}
		}

		// Check if table identity is same as selected tables identity
		public bool checkTableIdentity(string table)
		{
			// Returns true when both tables have the same column count and every column name of
			// SelectedTable also appears in table, in any order and with exact case; for example
			// (id,a,b) and (id,b,a) match.
			int toCols, fromCols, c, d;
			
			try
			{
				// Any failure, including a missing table, ends in the catch and returns false.
				toCols = tables[getTableNrByName(table)].columnNames.Length;
				fromCols = tables[getTableNrByName(SelectedTable)].columnNames.Length;

				// Not same column count
				if (toCols != fromCols)
					return false;

				// Loop through all columns
				for (c = 0; c < toCols; c++)
				{
					// Loop nested for to columns
					for (d = 0; d < fromCols; d++)
					{
						// Column name exists ind to
						if (tables[getTableNrByName(SelectedTable)].columnNames[c] == tables[getTableNrByName(table)].columnNames[d])
						{
							// go to next collumn in from
							break;
						}
						else
						{
							// not find next match
							if (d == fromCols - 1)
								return false;
						}
					}
				}
			}
			catch (System.Exception)
			{
				// A message is shown and the tables count as unequal.
				MessageBox.Show("Tabelite võrdluse kontroll ebaõnnestus");
				return false;
			}

			return true;
		}

		// Check if table is empty
		public bool checkTableEmpty(string table)
		{
			
			try
			{
				// Counts rows in table; returns true only for a count of zero, and false for any
				// other count or any failure.
				command.CommandText = "SELECT COUNT(*) FROM " + table;
				dataReader.Close();

				dataReader	= command.ExecuteReader();

				// COUNT(*) always returns one row, so the first value decides the answer.
				if (dataReader.HasRows && dataReader.Read())
				{	
					// Table is empty
					if (long.Parse(dataReader[0].ToString()) == 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}

				dataReader.Close();
			}
			catch (System.Exception)
			{
			}

			// Reached after a failed query or a missing row; both are treated as not empty.
			return false;
		}

		// Enable insert all from another table
		private void allDataBaseToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Runs as the menu opens: "insert all" is enabled only when insert.sql holds data and
			// bind variables are off.
			if (checkFile("insert.sql") == true && UseBindVariable == false) 
			{
				insertAllToolStripMenuItem.Enabled = true;
			}
			else
			{
				insertAllToolStripMenuItem.Enabled = false;
			}
		}

		// Form closing
		private void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Closes the connection and deletes insert.sql so the next run starts without old
			// generated data; a NullReferenceException, as when no connection was ever made, is
			// ignored.
			try
			{
				// Close conenction
				connection.Close();

				// Delete insert.sql
				if (checkFile("insert.sql"))
					File.Delete("insert.sql");
			}
			catch (System.NullReferenceException)
			{
			}
		}
	}
}
