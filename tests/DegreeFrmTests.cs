namespace BrineTo.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    public class DegreeFrmTests : FormTest
    {
        private const string AllRows = "Select degree, reshte From TblDegree";

        private static void Degree(string degree, string reshte)
        {
            Exec("Insert Into TblDegree(degree,reshte) Values(@p0,@p1)", degree, reshte);
        }

        private static DataGridView Grid(Form form)
        {
            return Get<DataGridView>(form, "Gridview_Madrak");
        }

        [Fact]
        public void OpenListsEveryRowWithHeadersAndHiddenId()
        {
            Degree("لیسانس", "کامپیوتر");
            Degree("دیپلم", "ریاضی");
            DataGridView grid = Grid(this.Open<Degree_Frm>());
            Assert.Equal(2, grid.Rows.Count);
            Assert.False(grid.Columns[0].Visible);
            Assert.Equal("مدرک تحصیلی", grid.Columns[1].HeaderText);
            Assert.Equal("رشته تحصیلی", grid.Columns[2].HeaderText);
            Assert.Equal("ریاضی", grid[2, 1].Value);
        }

        [Fact]
        public void NewClearsAndSaveStoresTheFieldAsTyped()
        {
            Degree_Frm form = this.Open<Degree_Frm>();
            TextBox search = Get<TextBox>(form, "txt_search");
            form.txt_reshte.Text = "ریاضی";
            search.Text = "x";
            this.Press(form, "btn_new");
            Assert.Equal("", form.txt_reshte.Text);
            Assert.Equal("", search.Text);
            Assert.Equal(new[] { false, true, false, false }, Buttons(form));
            form.com_madrak.Text = "لیسانس";
            form.txt_reshte.Text = "O'Neil";
            this.Press(form, "btn_save");
            Assert.Equal(new[] { "لیسانس|O'Neil" }, Rows(AllRows));
            Assert.Equal("O'Neil", Grid(form)[2, 0].Value);
            Assert.Equal(new[] { true, false, true, true }, Buttons(form));
            Assert.Equal(new[] { "پیغام" }, this.dialogs);
        }

        [Fact]
        public void ClickAndArrowKeysFillTheFieldsFromTheRow()
        {
            Degree("لیسانس", "کامپیوتر");
            Degree("دیپلم", "ریاضی");
            Degree_Frm form = this.Open<Degree_Frm>();
            Raise(Grid(form), 1, "OnClick", EventArgs.Empty);
            Assert.Equal(new[] { "2", "دیپلم", "ریاضی" }, new[] { form.id, form.com_madrak.Text, form.txt_reshte.Text });
            Raise(Grid(form), 0, "OnKeyUp", new KeyEventArgs(Keys.Up));
            Assert.Equal(new[] { "1", "لیسانس", "کامپیوتر" }, new[] { form.id, form.com_madrak.Text, form.txt_reshte.Text });
        }

        [Fact]
        public void EditChangesTheSelectedRowAndThenNeedsANewPick()
        {
            Degree("لیسانس", "کامپیوتر");
            Degree("دیپلم", "ریاضی");
            Degree_Frm form = this.Open<Degree_Frm>();
            Raise(Grid(form), 1, "OnClick", EventArgs.Empty);
            form.com_madrak.Text = "دکتری";
            form.txt_reshte.Text = "فیزیک";
            this.Press(form, "btn_edit");
            Assert.Equal(new[] { "لیسانس|کامپیوتر", "دکتری|فیزیک" }, Rows(AllRows));
            Assert.Equal("فیزیک", Grid(form)[2, 1].Value);
            this.Press(form, "btn_edit");
            this.Press(form, "btn_delete", DialogResult.Yes);
            Assert.Equal(new[] { "لیسانس|کامپیوتر", "دکتری|فیزیک" }, Rows(AllRows));
            Assert.Equal(new[] { "پیغام", "هشدار", "هشدار" }, this.dialogs);
        }

        [Fact]
        public void DeleteRemovesTheSelectedRowOnlyWhenAnsweredYes()
        {
            Degree("لیسانس", "کامپیوتر");
            Degree("دیپلم", "ریاضی");
            Degree_Frm form = this.Open<Degree_Frm>();
            this.Press(form, "btn_delete", DialogResult.Yes);
            Assert.Equal(2, Rows(AllRows).Count);
            Raise(Grid(form), 1, "OnClick", EventArgs.Empty);
            this.Press(form, "btn_delete", DialogResult.No);
            Assert.Equal(2, Rows(AllRows).Count);
            this.Press(form, "btn_delete", DialogResult.Yes);
            Assert.Equal(new[] { "لیسانس|کامپیوتر" }, Rows(AllRows));
            Assert.Equal(1, Grid(form).Rows.Count);
        }

        [Fact]
        public void CancelClearsAndListsEveryRow()
        {
            Degree("لیسانس", "کامپیوتر");
            Degree("دیپلم", "ریاضی");
            Degree_Frm form = this.Open<Degree_Frm>();
            this.Press(form, "btn_new");
            Get<TextBox>(form, "txt_search").Text = "ریاضی";
            form.txt_reshte.Text = "فیزیک";
            this.Press(form, "btn_cancel");
            Assert.Equal("", form.txt_reshte.Text);
            Assert.Equal("", Get<TextBox>(form, "txt_search").Text);
            Assert.Equal(2, Grid(form).Rows.Count);
            Assert.Equal(new[] { true, false, true, true }, Buttons(form));
        }

        [Fact]
        public void SearchListsRowsWhoseDegreeOrFieldContainsTheText()
        {
            Degree("لیسانس", "کامپیوتر");
            Degree("دیپلم", "ریاضی");
            Degree("دکتری", "مهندسی کامپیوتر");
            Degree_Frm form = this.Open<Degree_Frm>();
            TextBox search = Get<TextBox>(form, "txt_search");
            search.Text = "دیپ";
            Assert.Equal(1, Grid(form).Rows.Count);
            search.Text = "کامپیوتر";
            Assert.Equal(2, Grid(form).Rows.Count);
            search.Text = "";
            Assert.Equal(3, Grid(form).Rows.Count);
            Assert.False(Grid(form).Columns[0].Visible);
        }

        [Fact]
        public void DoubleClickPicksTheRowAndTheProgramPrintsIt()
        {
            Degree("لیسانس", "کامپیوتر");
            Degree("حوزوی", "ریاضی");
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Degree_Frm form in Application.OpenForms.OfType<Degree_Frm>().ToList())
                {
                    timer.Stop();
                    Raise(Grid(form), 1, "OnDoubleClick", EventArgs.Empty);
                }
            };
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                timer.Start();
                typeof(Degree_Frm).Assembly.GetType("BrineTo.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "degree" } });
            }
            finally
            {
                timer.Dispose();
                Console.SetOut(console);
            }
            Assert.Equal(new[] { "2", "حوزوی", "ریاضی", "" }, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }
    }
}
