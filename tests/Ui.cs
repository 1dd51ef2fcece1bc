using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace Migracao.Tests
{
    /// <summary>
    /// Runs the real Form1 on a thread of its own and answers its modal dialogs as a user would:
    /// each message box is recorded in Messages and closed; the open-file dialog is given FileName,
    /// or cancelled while FileName is null. (The dialogs' fields are those of Mono's Windows Forms.)
    /// </summary>
    sealed class Ui
    {
        public readonly List<string> Messages = new List<string>();
        public string FileName;
        public Form1 Form;

        public static void Run(Action<Ui> test)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var ui = new Ui();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (sender, e) => ui.Answer();
                timer.Start();
                try
                {
                    ui.Form = new Form1();
                    ui.Form.Show();
                    test(ui);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                timer.Dispose();
                ui.Form?.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public T Control<T>(string name) where T : Control
        {
            return (T)Form.Controls[name];
        }

        public DataGridView Grid => Control<DataGridView>("dgvDados");

        /// <summary>Presses a button and returns the last message it showed.</summary>
        public string Click(string button)
        {
            Control<Button>(button).PerformClick();
            return Messages.LastOrDefault();
        }

        /// <summary>Fills the grid as the import does: the header row names text columns.</summary>
        public void Sheet(string[] header, params string[][] rows)
        {
            var table = new DataTable();
            foreach (string name in header)
            {
                table.Columns.Add(name);
            }
            foreach (string[] row in rows)
            {
                table.Rows.Add(row);
            }
            Grid.DataSource = table;
        }

        void Answer()
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (open.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)Field(open, "msgbox_text"));
                    open.Close();
                }
                else if (open.GetType().Name == "DialogForm")
                {
                    object dialog = Field(open, "owner");
                    if (FileName != null)
                    {
                        ((ComboBox)Field(dialog, "fileNameComboBox")).Text = FileName;
                    }
                    ((Button)Field(dialog, FileName != null ? "openSaveButton" : "cancelButton")).PerformClick();
                }
            }
        }

        static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                {
                    return field.GetValue(owner);
                }
            }
        }
    }

    /// <summary>The SQL Server stand-in's SQLite file, named by BANCOGERENCIAL_DB.</summary>
    static class Banco
    {
        public static void Clear()
        {
            Rows("delete from Secao; delete from Produto; delete from ProdutoEstoque; delete from ProdutoPreco; delete from Cliente");
        }

        /// <summary>Each row of a query as its values joined by '|'.</summary>
        public static string[] Rows(string sql)
        {
            var rows = new List<string>();
            using (var db = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("BANCOGERENCIAL_DB") + ";Version=3;Default Timeout=30"))
            using (var cmd = new SqliteCommand(sql, db))
            {
                db.Open();
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture))));
                    }
                }
            }
            return rows.ToArray();
        }
    }
}
