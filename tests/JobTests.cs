/*
 * Drives the main window end to end and checks each result in the window's controls, in
 * insert.sql, or by querying the MariaDB or PostgreSQL server directly. Within a test the order of
 * steps matters: connect before checking tables, check tables before generating, and generate
 * before inserting. The generate job writes insert.sql, and the insert jobs then run that file
 * against one system or against all of them. Tests that rename files or close the main window put
 * things back before they return.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DBMeasure;
using Xunit;

// One test a job of the main window, against the real MariaDB and PostgreSQL servers.
public class JobTests
{
    /// <summary>
    /// Right after startup the combo box lists exactly the two configured systems, in this order.
    /// Only connecting is possible until a connection exists.
    /// </summary>
    [Fact]
    public void StartReadsTheConfigFilesAndOffersConnectOnly() => Ui.Run(() =>
    {
        Ui.Restart();
        Assert.Equal(new[] { Ui.MySql, Ui.Postgres }, Ui.Get<ComboBox>("databaseComboBox").Items.Cast<string>());
        Assert.True(Ui.Get<Button>("connectButton").Enabled);
        Assert.False(Ui.Get<Button>("generateButton").Enabled);
        Assert.False(Ui.Get<Button>("executeButton").Enabled);
    });

    /// <summary>
    /// Both systems hold arve and arve_rida. main[1] is arve_rida, the second table in the list.
    /// maxLengths[2] belongs to its third column, toode, whose length is 40.
    /// </summary>
    [Theory, InlineData(Ui.MySql), InlineData(Ui.Postgres)]
    public void ConnectListsTheTablesAndReadsTheirColumns(string system) => Ui.Run(() =>
    {
        Ui.Connect(system);
        Assert.Equal(new[] { "arve", "arve_rida" }, Ui.Get<CheckedListBox>("tablesListBox").Items.Cast<string>());
        MainForm main = Ui.Main;
        Assert.Equal(2, main.TableCount);
        Assert.Equal(new[] { "arve_rida_id", "arve_id", "toode", "kogus", "hind" }, main[1].columnNames);
        Assert.Equal(40, main[1].maxLengths[2]);
        Assert.True(Ui.Get<Button>("generateButton").Enabled);
    });

    /// <summary>
    /// After disconnecting, the table list is empty and the buttons are back in their start state.
    /// Generate therefore cannot run against the tables of a closed connection.
    /// </summary>
    [Fact]
    public void DisconnectClearsTheTablesAndDisablesTheJobs() => Ui.Run(() =>
    {
        Ui.Connect(Ui.Postgres);
        Assert.Empty(Ui.Click("disconnectButton"));
        Assert.Empty(Ui.Get<CheckedListBox>("tablesListBox").Items);
        Assert.True(Ui.Get<Button>("connectButton").Enabled);
        Assert.False(Ui.Get<Button>("disconnectButton").Enabled);
        Assert.False(Ui.Get<Button>("generateButton").Enabled);
    });

    /// <summary>
    /// The insert runs first, so the select that follows finds exactly one row, and its first cell
    /// is the inserted value.
    /// </summary>
    [Fact]
    public void TypedSqlRunsStatementsAndShowsSelectsInTheGrid() => Ui.Run(() =>
    {
        Ui.Reset(Ui.MySql);
        Ui.Connect(Ui.MySql);
        RichTextBox sql = Ui.Get<RichTextBox>("sqlRichTextBox");
        sql.Text = "insert into arve (klient) values ('x')";
        Assert.Empty(Ui.Click("executeButton"));
        sql.Text = "select klient from arve";
        Assert.Empty(Ui.Click("executeButton"));
        DataGridView grid = Ui.Get<DataGridView>("dataGridView1");
        Assert.Equal(1, grid.Rows.Count);
        Assert.Equal("x", grid.Rows[0].Cells[0].Value);
    });

    /// <summary>
    /// Three rows without blocks give three lines of one INSERT each. The regex fixes the column
    /// list to klient,kuupaev,summa, so arve_id (column 0) is left out. It also requires a
    /// lowercase word, a fixed date literal and a whole number. Once the generate dialog closes,
    /// the main window is enabled again and Insert becomes available.
    /// </summary>
    [Fact]
    public void GenerateWritesARowALineAndLeavesTheMainWindowUsable() => Ui.Run(() =>
    {
        Ui.Connect(Ui.Postgres);
        Ui.Check("arve");
        Assert.Equal(new[] { "Andmed genereeritud" }, Ui.Generate(3));
        Assert.True(Ui.Main.Enabled);
        Assert.True(Ui.Get<Button>("insertButton").Enabled);
        string[] lines = File.ReadAllLines("insert.sql");
        Assert.Equal(3, lines.Length);
        Assert.All(lines, line => Assert.Matches(@"^INSERT INTO arve \(klient,kuupaev,summa\) VALUES \('[a-z]+','2006\.4\.17',\d+\);$", line));
    });

    /// <summary>
    /// Four parents are generated, each with a child-row count drawn between 2 and 4, and are then
    /// inserted.
    /// </summary>
    [Theory, InlineData(Ui.MySql), InlineData(Ui.Postgres)]
    public void InsertAddsEachParentWithChildRowsAndWritesTheTimings(string system) => Ui.Run(() =>
    {
        Ui.Reset(system);
        Ui.Connect(system);
        Ui.Check("arve", "arve_rida");
        Ui.Generate(4, form =>
        {
            Ui.Get<NumericUpDown>(form, "subRecCountMin").Value = 2;
            Ui.Get<NumericUpDown>(form, "subRecCountMax").Value = 4;
        });
        string[] results = Ui.NewResults(() => Assert.Empty(Ui.Click("insertButton")));
        Assert.Equal("Test: Kirjete sisestamine", results[0]);
        // Only the timing rows contain a semicolon, and their first field numbers the parents, so
        // four parents give 1 to 4 in order.
        Assert.Equal(new[] { "1", "2", "3", "4" }, results.Where(l => l.Contains(";")).Select(l => l.Split(';')[0]));
        Assert.Equal(4, Ui.Count(system, "SELECT COUNT(*) FROM arve"));
        // Every parent has 2 or 3 child rows (the upper bound is excluded), each with its id.
        Assert.Equal(0, Ui.Count(system, "SELECT COUNT(*) FROM arve a WHERE (SELECT COUNT(*) FROM arve_rida r WHERE r.arve_id = a.arve_id) NOT IN (2, 3)"));
        // Every child row must point to an arve_id that was really inserted, not to a made-up
        // value.
        Assert.Equal(0, Ui.Count(system, "SELECT COUNT(*) FROM arve_rida r WHERE NOT EXISTS (SELECT 1 FROM arve a WHERE a.arve_id = r.arve_id)"));
    });

    /// <summary>
    /// Bind-variable mode writes no insert.sql.
    /// </summary>
    [Fact]
    public void InsertWithBindVariablesAddsTheRowsWithoutInsertSql() => Ui.Run(() =>
    {
        Ui.Reset(Ui.Postgres);
        Ui.Connect(Ui.Postgres);
        Ui.Check("arve");
        Assert.Equal(new[] { "Andmed genereeritud" }, Ui.Generate(3, form => Ui.Get<CheckBox>(form, "bindVariableCheckBox").Checked = true));
        Assert.False(File.Exists("insert.sql"));
        // The file is absent, so the three rows counted afterwards can only come from the
        // bind-variable path. Each must have a nonempty klient, a summa of at least 10 and a
        // kuupaev.
        string[] results = Ui.NewResults(() => Assert.Empty(Ui.Click("insertButton")));
        Assert.Equal("Test: Kirjete sisestamine, kasutades bind muutujaid", results[0]);
        Assert.Equal(3, Ui.Count(Ui.Postgres, "SELECT COUNT(*) FROM arve WHERE LENGTH(klient) > 0 AND summa >= 10 AND kuupaev IS NOT NULL"));
    });

    /// <summary>
    /// A SMALLINT column must receive values within its range. All 20 rows must have arv of at
    /// least 10, both through MySQL blocks of five and through PostgreSQL bind variables.
    /// </summary>
    [Fact]
    public void InsertFitsSmallIntegerColumnsInBlocksAndBindVariables() => Ui.Run(() =>
    {
        Ui.WithTable(Ui.MySql, "pisike", "(pisike_id INT AUTO_INCREMENT PRIMARY KEY, arv SMALLINT)", () =>
        {
            Ui.Connect(Ui.MySql);
            Ui.Check("pisike");
            Ui.Generate(20, form =>
            {
                Ui.Get<CheckBox>(form, "blockCheckBox").Checked = true;
                Ui.Get<NumericUpDown>(form, "blockCountField").Value = 5;
            });
            Assert.Empty(Ui.Click("insertButton"));
            Assert.Equal(20, Ui.Count(Ui.MySql, "SELECT COUNT(*) FROM pisike WHERE arv >= 10"));
        });
        Ui.WithTable(Ui.Postgres, "pisike", "(pisike_id SERIAL PRIMARY KEY, arv SMALLINT)", () =>
        {
            Ui.Connect(Ui.Postgres);
            Ui.Check("pisike");
            Ui.Generate(20, form => Ui.Get<CheckBox>(form, "bindVariableCheckBox").Checked = true);
            Assert.Empty(Ui.Click("insertButton"));
            Assert.Equal(20, Ui.Count(Ui.Postgres, "SELECT COUNT(*) FROM pisike WHERE arv >= 10"));
        });
    });

    /// <summary>
    /// Counts the indexes named ix_arve_ followed by the column, for example ix_arve_summa for
    /// summa. On MySQL the name is compared in lower case and only within the current database. On
    /// PostgreSQL it is matched exactly, because PostgreSQL folds unquoted names to lower case.
    /// </summary>
    static long IndexCount(string system, string column)
    {
        string name = "ix_arve_" + column;
        return system == Ui.MySql
            ? Ui.Count(system, "SELECT COUNT(*) FROM information_schema.statistics WHERE table_schema = DATABASE() AND LOWER(index_name) = ?", name)
            : Ui.Count(system, "SELECT COUNT(*) FROM pg_indexes WHERE indexname = ?", name);
    }

    /// <summary>
    /// Create puts one index on every column of arve, including arve_id. The drop leaves the
    /// arve_id index on PostgreSQL, so only the other three columns are expected to be gone. On
    /// MySQL the app has already dropped that index, which is why the final manual drop uses IF
    /// EXISTS.
    /// </summary>
    [Theory, InlineData(Ui.MySql), InlineData(Ui.Postgres)]
    public void IndexesAreCreatedAndDroppedOnEveryColumnOfTheCheckedTables(string system) => Ui.Run(() =>
    {
        Ui.Connect(system);
        Ui.Check("arve");
        Assert.Empty(Ui.Click("createIndexButton"));
        Assert.All(new[] { "arve_id", "klient", "kuupaev", "summa" }, column => Assert.Equal(1, IndexCount(system, column)));
        Assert.Empty(Ui.Click("dropIndexButton"));
        Assert.All(new[] { "klient", "kuupaev", "summa" }, column => Assert.Equal(0, IndexCount(system, column)));
        // The drop skips column 0 on systems other than MySQL, SQL Server and Sybase.
        Ui.Sql(system, system == Ui.MySql ? "DROP INDEX IF EXISTS IX_arve_arve_id ON arve" : "DROP INDEX ix_arve_arve_id");
    });

    /// <summary>
    /// Both tables start filled and end empty. On PostgreSQL the foreign key fk_arve_rida_arve must
    /// still exist afterwards, so truncation must not remove the constraint.
    /// </summary>
    [Theory, InlineData(Ui.MySql), InlineData(Ui.Postgres)]
    public void TruncateEmptiesTheCheckedTablesAndKeepsTheForeignKey(string system) => Ui.Run(() =>
    {
        Ui.Reset(system, filled: true);
        Ui.Connect(system);
        Ui.Check("arve", "arve_rida");
        Assert.Empty(Ui.Click("truncateTableButton"));
        Assert.Equal(0, Ui.Count(system, "SELECT COUNT(*) FROM arve"));
        Assert.Equal(0, Ui.Count(system, "SELECT COUNT(*) FROM arve_rida"));
        if (system == Ui.Postgres)
            Assert.Equal(1, Ui.Count(system, "SELECT COUNT(*) FROM pg_constraint WHERE conname = 'fk_arve_rida_arve'"));
    });

    /// <summary>
    /// Checks only arve as the source, then picks target in the copy dialog's list and presses
    /// insertDataButton inside that dialog. The lines this produces are returned as an array for
    /// the callers to compare.
    /// </summary>
    static string[] CopyArveInto(string target)
    {
        Ui.Check("arve");
        return Ui.Click("insertToAnotherTableButton", form =>
        {
            ListBox list = Ui.Get<ListBox>(form, "tableSelectListBox");
            list.SelectedItem = target;
            Ui.Get<Button>(form, "insertDataButton").PerformClick();
        }).ToArray();
    }

    /// <summary>
    /// Three copies in order. arve_rida has different columns and is refused. The empty arve_koopia
    /// receives the filled arve, and the join finds exactly one row with the same id and klient.
    /// The same copy is then refused, because arve_koopia is no longer empty.
    /// </summary>
    [Fact]
    public void CopyFillsAnEmptyTableWithTheSameColumnsOnly() => Ui.Run(() =>
    {
        Ui.Reset(Ui.Postgres, filled: true);
        Ui.WithCopyTable(Ui.Postgres, () =>
        {
            Ui.Connect(Ui.Postgres);
            Assert.Equal(new[] { "Valitud tabelite väljad on erinevad." }, CopyArveInto("arve_rida"));
            string[] results = Ui.NewResults(() =>
                Assert.Equal(new[] { "Tabelisse arve_koopia andmete sisestamine õnnestus" }, CopyArveInto("arve_koopia")));
            // results[4] is the first timing row, numbered 1.
            Assert.Matches(@"^1;\d", results[4]);
            Assert.Equal(1, Ui.Count(Ui.Postgres, "SELECT COUNT(*) FROM arve_koopia k JOIN arve a ON a.arve_id = k.arve_id AND a.klient = k.klient"));
            Assert.True(Ui.Main.Enabled);
            Assert.Equal(new[] { "Valitud tabel peab olema tühi" }, CopyArveInto("arve_koopia"));
        });
    });

    /// <summary>
    /// Generation runs only on MySQL. allDataBaseToolStripMenuItem is clicked before
    /// insertAllToolStripMenuItem, which runs the same insert.sql on each system in turn. Each
    /// system then ends with two parents and two child rows, all linked to a parent.
    /// </summary>
    [Fact]
    public void InsertIntoAllSystemsRunsInsertSqlOnEachInTurn() => Ui.Run(() =>
    {
        Ui.Reset(Ui.MySql);
        Ui.Reset(Ui.Postgres);
        Ui.Connect(Ui.MySql);
        Ui.Check("arve", "arve_rida");
        Ui.Generate(2);
        Ui.Click("allDataBaseToolStripMenuItem");
        Assert.Equal(new[] { "Sisestamine kõikidesse andmebaasidesse on lõpetatud" }, Ui.Click("insertAllToolStripMenuItem"));
        foreach (string system in new[] { Ui.MySql, Ui.Postgres })
        {
            Assert.Equal(2, Ui.Count(system, "SELECT COUNT(*) FROM arve"));
            Assert.Equal(2, Ui.Count(system, "SELECT COUNT(*) FROM arve_rida r JOIN arve a ON a.arve_id = r.arve_id"));
        }
    });

    /// <summary>
    /// No connection is made first. Both systems start filled, and afterwards arve and arve_rida
    /// together hold zero rows on each. The PostgreSQL foreign key is still there.
    /// </summary>
    [Fact]
    public void TruncateAllEmptiesEveryTableOnEverySystem() => Ui.Run(() =>
    {
        Ui.Reset(Ui.MySql, filled: true);
        Ui.Reset(Ui.Postgres, filled: true);
        Assert.Empty(Ui.Click("truncateTableToolStripMenuItem"));
        foreach (string system in new[] { Ui.MySql, Ui.Postgres })
            Assert.Equal(0, Ui.Count(system, "SELECT (SELECT COUNT(*) FROM arve) + (SELECT COUNT(*) FROM arve_rida)"));
        Assert.Equal(1, Ui.Count(Ui.Postgres, "SELECT COUNT(*) FROM pg_constraint WHERE conname = 'fk_arve_rida_arve'"));
    });

    /// <summary>
    /// About copies the main window's title into its label, so this also fixes that title. OK
    /// closes the dialog with DialogResult.OK and leaves the main window enabled.
    /// </summary>
    [Fact]
    public void AboutShowsTheProgramNameAndOkClosesIt() => Ui.Run(() =>
    {
        Form about = null;
        Ui.Click("aboutToolStripMenuItem", form =>
        {
            about = form;
            Assert.Contains(form.Controls.Cast<Control>(), c => c.Text == "Andmebaaside efektiivsuse mõõtja");
            form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        });
        Assert.IsType<About>(about);
        Assert.Equal(DialogResult.OK, about.DialogResult);
        Assert.True(Ui.Main.Enabled);
    });

    /// <summary>
    /// Quitting disposes the main window and deletes insert.sql, even when the file was written by
    /// hand and not generated.
    /// </summary>
    [Fact]
    public void QuitClosesTheProgramAndDeletesInsertSql() => Ui.Run(() =>
    {
        Ui.Connect(Ui.Postgres);
        File.WriteAllText("insert.sql", "SELECT 1");
        MainForm main = Ui.Main;
        Ui.Click("lahkuProgrammistToolStripMenuItem");
        Assert.True(main.IsDisposed);
        Assert.False(File.Exists("insert.sql"));
        Ui.Restart();
    });
}
