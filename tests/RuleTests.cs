/*
 * Checks the rules that the jobs rest on, using the main window's public members and the messages
 * it shows when it refuses a job. The rules covered are: how a parent and a child are found among
 * the checked tables, what generation refuses, how block mode shapes insert.sql on each system,
 * how table checks compare columns and rows, which typed words become upper case, and what happens
 * when a config file is missing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DBMeasure;
using Xunit;

// The rules and error paths that the jobs rest on.
public class RuleTests
{
    /// <summary>
    /// The child is the table with a column named after the other table plus _id, whatever the
    /// check order. ChildTableRef is that column's index: 1 for arve_id in both alam and arve_rida.
    /// With a single table checked, the result is still 1, that table becomes the parent and
    /// ChildTable is empty.
    /// </summary>
    [Fact]
    public void AChildIsTheTableWithAColumnNamedAfterTheOther() => Ui.Run(() =>
        Ui.WithTable(Ui.MySql, "alam", "(alam_id INT, arve_id INT)", () =>
        {
            Ui.Connect(Ui.MySql);
            MainForm main = Ui.Main;
            Ui.Check("alam", "arve");
            Assert.Equal(1, main.findParentAndChildTable());
            Assert.Equal(new object[] { "arve", "alam", 1 }, new object[] { main.ParentTable, main.ChildTable, main.ChildTableRef });
            Ui.Check("arve", "arve_rida");
            Assert.Equal(1, main.findParentAndChildTable());
            Assert.Equal(new object[] { "arve", "arve_rida", 1 }, new object[] { main.ParentTable, main.ChildTable, main.ChildTableRef });
            Ui.Check("arve_rida");
            Assert.Equal(1, main.findParentAndChildTable());
            Assert.Equal(new object[] { "arve_rida", "" }, new object[] { main.ParentTable, main.ChildTable });
        }));

    /// <summary>
    /// With no table checked, a leftover insert.sql is deleted before the refusal. arve_koopia and
    /// arve_rida are unrelated, since neither has a column named after the other.
    /// </summary>
    [Fact]
    public void GenerateRefusesNoTableMoreThanTwoAndUnrelatedTables() => Ui.Run(() =>
        Ui.WithCopyTable(Ui.Postgres, () =>
        {
            Ui.Connect(Ui.Postgres);
            File.WriteAllText("insert.sql", "SELECT 1");
            Ui.Check();
            Assert.Equal(new[] { "Pead valima vähemalt ühe tabeli, et andmeid sisestada" }, Ui.Click("generateButton"));
            Assert.False(File.Exists("insert.sql"));
            Ui.Check("arve", "arve_koopia", "arve_rida");
            Assert.Equal(new[] { "Valida saab maksimaalselt kaks tabelit" }, Ui.Click("generateButton"));
            Ui.Check("arve_koopia", "arve_rida");
            Assert.Equal(new[] { "Tabelite vahel puudub seos" }, Ui.Click("generateButton"));
        }));

    /// <summary>
    /// A block size of 2 over 5 rows gives lines holding 2, 2 and 1 rows. PostgreSQL wraps each
    /// group in BEGIN ... END;. MySQL writes one multi-row INSERT whose tuples are counted by their
    /// opening bracket and quote. Running the MySQL file proves it executes and yields 5 rows.
    /// </summary>
    [Fact]
    public void BlocksAreBeginEndBlocksOrMySqlMultiRowInserts() => Ui.Run(() =>
    {
        Action<Form> blocksOfTwo = form =>
        {
            Ui.Get<CheckBox>(form, "blockCheckBox").Checked = true;
            Ui.Get<NumericUpDown>(form, "blockCountField").Value = 2;
        };
        Ui.Connect(Ui.Postgres);
        Ui.Check("arve");
        Ui.Generate(5, blocksOfTwo);
        string[] lines = File.ReadAllLines("insert.sql");
        Assert.Equal(new[] { 2, 2, 1 }, lines.Select(line => Regex.Matches(line, "INSERT INTO arve ").Count));
        Assert.All(lines, line => Assert.Matches(@"^BEGIN (INSERT INTO arve [^;]*;)+ END;$", line));

        Ui.Reset(Ui.MySql);
        Ui.Connect(Ui.MySql);
        Ui.Check("arve");
        Ui.Generate(5, blocksOfTwo);
        lines = File.ReadAllLines("insert.sql");
        Assert.Equal(new[] { 2, 2, 1 }, lines.Select(line => Regex.Matches(line, @"\('").Count));
        Assert.All(lines, line => Assert.Matches(@"^INSERT INTO arve \(klient,kuupaev,summa\) VALUES \([^)]+\)(,\([^)]+\))?;$", line));
        Assert.Empty(Ui.Click("insertButton"));
        Assert.Equal(5, Ui.Count(Ui.MySql, "SELECT COUNT(*) FROM arve"));
    });

    /// <summary>
    /// arve_muu has arve's columns, except that summa is renamed hind, and it has no rows because
    /// of WHERE 1 = 2. Comparing against SelectedTable arve, one renamed column is enough to fail
    /// the identity check. The emptiness check is false for the filled arve and also for the table
    /// puudub, which does not exist.
    /// </summary>
    [Fact]
    public void TableChecksCompareColumnNamesAndCountRows() => Ui.Run(() =>
        Ui.WithTable(Ui.Postgres, "arve_muu", "AS SELECT arve_id, klient, kuupaev, summa AS hind FROM arve WHERE 1 = 2", () =>
        {
            Ui.Reset(Ui.Postgres, filled: true);
            Ui.Connect(Ui.Postgres);
            MainForm main = Ui.Main;
            main.SelectedTable = "arve";
            Assert.True(main.checkTableIdentity("arve"));
            Assert.False(main.checkTableIdentity("arve_muu"));
            Assert.False(main.checkTableIdentity("arve_rida"));
            Assert.True(main.checkTableEmpty("arve_muu"));
            Assert.False(main.checkTableEmpty("arve"));
            Assert.False(main.checkTableEmpty("puudub"));
        }));

    /// <summary>
    /// In this text only select, from and by become upper case, and only as whole unquoted words:
    /// Klient, selected and the quoted 'from' stay as typed. A trailing space is added to the text.
    /// A single word with no keyword stays exactly as typed.
    /// </summary>
    [Fact]
    public void TypedKeywordsAreUppercasedAndOtherWordsKept() => Ui.Run(() =>
    {
        RichTextBox sql = Ui.Get<RichTextBox>("sqlRichTextBox");
        sql.Text = "select Klient from arve where klient = 'from' order by selected";
        Assert.Equal("SELECT Klient FROM arve where klient = 'from' order BY selected ", sql.Text);
        sql.Text = "klient";
        Assert.Equal("klient", sql.Text);
    });

    /// <summary>
    /// With conf.txt renamed away, startup reports it once the main window refreshes, and connect
    /// stays disabled. The finally block restores the file and restarts, so later tests find the
    /// normal config.
    /// </summary>
    [Fact]
    public void AMissingConfigFileIsReportedAndLeavesNothingToConnect() => Ui.Run(() =>
    {
        File.Move("conf.txt", "conf.bak");
        try
        {
            Ui.Restart();
            Assert.Equal(new[] { "Tühi või puudu konfiguratsiooni fail: conf.txt" }, Ui.Answer(() => Ui.Main.Refresh(), null));
            Assert.False(Ui.Get<Button>("connectButton").Enabled);
        }
        finally
        {
            File.Move("conf.bak", "conf.txt");
            Ui.Restart();
        }
    });
}
