using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DBMeasure;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the program as a user would: every step runs on one UI thread, and the dialogs and
// message boxes that a step opens are answered by a timer.
static class Ui
{
    public const string MySql = "MySQL (MariaDB)", Postgres = "PostgreSQL";
    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

    static Ui()
    {
        var thread = new Thread(() => { foreach (var step in work.GetConsumingEnumerable()) step(); });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static void Run(Action body)
    {
        Exception error = null;
        var done = new ManualResetEventSlim();
        work.Add(() => { try { body(); } catch (Exception e) { error = e; } done.Set(); });
        if (!done.Wait(TimeSpan.FromMinutes(2)))
            throw new TimeoutException("the UI thread did not finish the step");
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    // The main window, shown as Program shows it.
    public static MainForm Main
    {
        get
        {
            MainForm main = MainForm.Instance();
            if (!main.Visible)
            {
                main.Show();
                Application.DoEvents();
            }
            return main;
        }
    }

    // Closes the main window and lets the next use of MainForm.Instance() start the program anew.
    public static void Restart()
    {
        MainForm main = MainForm.Instance();
        if (main.Visible)
            main.Close();
        typeof(MainForm).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static T Get<T>(object form, string field)
    {
        return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    public static T Get<T>(string field)
    {
        return Get<T>(Main, field);
    }

    // Clicks a button or menu item of the main window; returns the texts of the message boxes it
    // showed. Every other form that opens is handed to onDialog, or closed.
    public static List<string> Click(string control, Action<Form> onDialog = null)
    {
        object item = Get<object>(control);
        return Answer(() =>
        {
            if (item is Button)
                ((Button)item).PerformClick();
            else
                ((ToolStripItem)item).PerformClick();
        }, onDialog);
    }

    public static List<string> Answer(Action step, Action<Form> onDialog)
    {
        var messages = new List<string>();
        var handled = new HashSet<Form>();
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form == MainForm.Instance() || !form.Visible || !handled.Add(form))
                    continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(form));
                    form.Close();
                }
                else
                {
                    // Answered after this tick, so that the timer goes on to close the message
                    // boxes that the answer opens.
                    form.BeginInvoke((Action)(() =>
                    {
                        if (onDialog != null)
                            onDialog(form);
                        if (form.Visible)
                            form.Close();
                    }));
                }
            }
        };
        timer.Start();
        try
        {
            step();
        }
        finally
        {
            timer.Dispose();
        }
        return messages;
    }

    public static void Connect(string system)
    {
        if (Get<Button>("disconnectButton").Enabled)
            Click("disconnectButton");
        Get<ComboBox>("databaseComboBox").Text = system;
        Assert.Empty(Click("connectButton"));
    }

    public static void Check(params string[] tables)
    {
        CheckedListBox list = Get<CheckedListBox>("tablesListBox");
        for (int i = 0; i < list.Items.Count; i++)
            list.SetItemChecked(i, tables.Contains(list.Items[i].ToString()));
    }

    // Genereeri andmed on the checked tables: the dialog gets the record count, and set fills in
    // the rest before OK.
    public static List<string> Generate(int records, Action<Form> set = null)
    {
        return Click("generateButton", form =>
        {
            Get<NumericUpDown>(form, "recordCountField").Value = records;
            if (set != null)
                set(form);
            Get<Button>(form, "okButton").PerformClick();
        });
    }

    public static string[] NewResults(Action step)
    {
        int before = File.Exists("results.txt") ? File.ReadAllLines("results.txt").Length : 0;
        step();
        return File.ReadAllLines("results.txt").Skip(before).ToArray();
    }

    // The database, read and changed through its own connection from conf.txt; values fill the
    // query's ? marks in order.
    public static object Sql(string system, string sql, params object[] values)
    {
        List<string> conf = File.ReadAllLines("conf.txt").ToList();
        using (var connection = new OdbcConnection(conf[conf.IndexOf("#" + system) + 1]))
        {
            connection.Open();
            using (var command = new OdbcCommand(sql, connection))
            {
                foreach (object value in values)
                    command.Parameters.AddWithValue("?", value);
                return command.ExecuteScalar();
            }
        }
    }

    public static long Count(string system, string sql, params object[] values)
    {
        return Convert.ToInt64(Sql(system, sql, values));
    }

    // Empty arve and arve_rida, with one arve row and its arve_rida row when filled.
    public static void Reset(string system, bool filled = false)
    {
        Sql(system, "DELETE FROM arve_rida");
        Sql(system, "DELETE FROM arve");
        if (filled)
        {
            Sql(system, "INSERT INTO arve (klient) VALUES ('a')");
            Sql(system, "INSERT INTO arve_rida (arve_id) SELECT MAX(arve_id) FROM arve");
        }
    }

    // Runs body with a table of the test's own, made by "CREATE TABLE name definition" and
    // dropped after it.
    public static void WithTable(string system, string name, string definition, Action body)
    {
        Sql(system, "DROP TABLE IF EXISTS " + name);
        Sql(system, "CREATE TABLE " + name + " " + definition);
        try
        {
            body();
        }
        finally
        {
            if (Get<Button>("disconnectButton").Enabled)
                Click("disconnectButton");
            Sql(system, "DROP TABLE " + name);
        }
    }

    // An empty table with arve's columns.
    public static void WithCopyTable(string system, Action body)
    {
        WithTable(system, "arve_koopia", "AS SELECT * FROM arve WHERE 1 = 2", body);
    }
}
