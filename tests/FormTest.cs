[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BrineTo.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using MySqlConnector;

    /// <summary>
    /// Drives the forms as a user would, against the BrineTo database, which each test empties first.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        private const string ConnectionString = "Server=localhost;Database=BrineTo;User ID=brineto;Password=brineto;CharSet=utf8mb4";
        private readonly List<Form> forms = new List<Form>();
        protected readonly List<string> dialogs = new List<string>();

        protected FormTest()
        {
            Exec("Truncate Table TblDegree");
            Exec("Truncate Table TblLogin");
        }

        protected static void Exec(string sql, params string[] values)
        {
            using (MySqlConnection con = new MySqlConnection(ConnectionString))
            {
                con.Open();
                MySqlCommand cmd = new MySqlCommand(sql, con);
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Every row of the query, its columns joined by '|'.</summary>
        protected static List<string> Rows(string sql)
        {
            List<string> rows = new List<string>();
            using (MySqlConnection con = new MySqlConnection(ConnectionString))
            {
                con.Open();
                MySqlDataReader reader = new MySqlCommand(sql, con).ExecuteReader();
                while (reader.Read())
                {
                    rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader[i].ToString())));
                }
            }
            return rows;
        }

        protected T Open<T>() where T : Form, new()
        {
            T form = new T();
            this.forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        protected static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        protected static ToolStripItem Button(Form form, string name)
        {
            return ((ToolStrip)form.Controls["toolStrip1"]).Items[name];
        }

        /// <summary>Which of New, Save, Edit and Delete are enabled.</summary>
        protected static bool[] Buttons(Form form)
        {
            return new[] { "btn_new", "btn_save", "btn_edit", "btn_delete" }.Select(name => Button(form, name).Enabled).ToArray();
        }

        /// <summary>Clicks a toolbar button and answers the message box it shows, noting its caption.</summary>
        protected void Press(Form form, string name, DialogResult answer = DialogResult.OK)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList().Where(open => !this.forms.Contains(open)))
                {
                    timer.Stop();
                    this.dialogs.Add(open.Text);
                    open.DialogResult = answer;
                }
            };
            timer.Start();
            Button(form, name).PerformClick();
            timer.Dispose();
            Application.DoEvents();
        }

        /// <summary>Moves to a grid row and raises the grid's own event, e.g. OnClick.</summary>
        protected static void Raise(DataGridView grid, int row, string method, EventArgs args)
        {
            grid.CurrentCell = grid[1, row];
            grid.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { args });
        }

        public void Dispose()
        {
            foreach (Form form in this.forms)
            {
                form.Dispose();
            }
        }
    }
}
