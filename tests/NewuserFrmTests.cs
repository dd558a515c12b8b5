namespace BrineTo.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class NewuserFrmTests : FormTest
    {
        private const string AllRows = "Select fname, lname, username, password From TblLogin";
        /// <summary>
        /// Order matters: Type and Texts index into this array, so the repeated password must stay
        /// last.
        /// </summary>
        private static readonly string[] Fields = { "txt_fname", "txt_lname", "txt_username", "txt_password", "txt_repassword" };

        private static void User(string fname, string lname, string username, string password)
        {
            Exec("Insert Into TblLogin(fname,lname,username,password) Values(@p0,@p1,@p2,@p3)", fname, lname, username, password);
        }

        private static DataGridView Grid(Form form)
        {
            return Get<DataGridView>(form, "Gridview_User");
        }

        /// <summary>The four fields and the repeated password, in that order.</summary>
        private static string[] Texts(Form form)
        {
            return Fields.Select(name => Get<TextBox>(form, name).Text).ToArray();
        }

        private static void Type(Form form, params string[] texts)
        {
            // Fills only as many boxes as texts are given, leaving the rest as they were. More
            // than five texts throws IndexOutOfRangeException.
            for (int i = 0; i < texts.Length; i++)
            {
                Get<TextBox>(form, Fields[i]).Text = texts[i];
            }
        }

        [Fact]
        public void OpenListsEveryRowWithHeadersAndHiddenId()
        {
            User("علی", "رضایی", "ali", "123");
            User("مریم", "احمدی", "maryam", "456");
            DataGridView grid = Grid(this.Open<Newuser_Frm>());
            Assert.Equal(2, grid.Rows.Count);
            // Column 0 and the password column 4 are hidden, but column 4 still carries its header
            // below.
            Assert.False(grid.Columns[0].Visible);
            Assert.False(grid.Columns[4].Visible);
            Assert.Equal(new[] { "نام", "نام خانوادگی", "نام کاربری", "رمز عبور" }, new[] { 1, 2, 3, 4 }.Select(i => grid.Columns[i].HeaderText));
            // The indexer is [column, row], so this is the username of the second inserted row.
            Assert.Equal("maryam", grid[3, 1].Value);
        }

        [Fact]
        public void NewThenSaveStoresTheUserAndClearsTheFields()
        {
            Newuser_Frm form = this.Open<Newuser_Frm>();
            this.Press(form, "btn_new");
            Assert.Equal(new[] { false, true, false, false }, Buttons(form));
            // The repeated password differs, so the save must be refused with a warning.
            Type(form, "علی", "رضایی", "ali", "123", "124");
            this.Press(form, "btn_save");
            Assert.Empty(Rows(AllRows));
            Type(form, "علی", "رضایی", "ali", "123", "123");
            this.Press(form, "btn_save");
            Assert.Equal(new[] { "علی|رضایی|ali|123" }, Rows(AllRows));
            Assert.Equal(new[] { "", "", "", "", "" }, Texts(form));
            Assert.Equal("ali", Grid(form)[3, 0].Value);
            Assert.Equal(new[] { true, false, true, true }, Buttons(form));
            // One warning from the refused save, then one message from the stored user.
            Assert.Equal(new[] { "هشدار", "پیغام" }, this.dialogs);
        }

        [Fact]
        public void ClickFillsTheFieldsAndBothPasswords()
        {
            User("علی", "رضایی", "ali", "123");
            User("مریم", "احمدی", "maryam", "456");
            Newuser_Frm form = this.Open<Newuser_Frm>();
            Raise(Grid(form), 1, "OnClick", EventArgs.Empty);
            Assert.Equal(new[] { "مریم", "احمدی", "maryam", "456", "456" }, Texts(form));
        }

        [Fact]
        public void EditChangesTheSelectedUser()
        {
            User("علی", "رضایی", "ali", "123");
            User("مریم", "احمدی", "maryam", "456");
            Newuser_Frm form = this.Open<Newuser_Frm>();
            Raise(Grid(form), 1, "OnClick", EventArgs.Empty);
            // Only four texts, so the repeated box keeps "456" from the click, and the edit is
            // refused. The apostrophe checks that the value is stored as typed.
            Type(form, "مریم", "O'Neil", "mary", "789");
            this.Press(form, "btn_edit");
            Assert.Equal(new[] { "علی|رضایی|ali|123", "مریم|احمدی|maryam|456" }, Rows(AllRows));
            Type(form, "مریم", "O'Neil", "mary", "789", "789");
            this.Press(form, "btn_edit");
            Assert.Equal(new[] { "علی|رضایی|ali|123", "مریم|O'Neil|mary|789" }, Rows(AllRows));
            Assert.Equal("mary", Grid(form)[3, 1].Value);
            Assert.Equal(new[] { "هشدار", "پیغام" }, this.dialogs);
        }

        [Fact]
        public void DeleteRemovesTheSelectedUserOnlyWhenAnsweredYes()
        {
            User("علی", "رضایی", "ali", "123");
            User("مریم", "احمدی", "maryam", "456");
            Newuser_Frm form = this.Open<Newuser_Frm>();
            Raise(Grid(form), 0, "OnClick", EventArgs.Empty);
            this.Press(form, "btn_delete", DialogResult.No);
            Assert.Equal(2, Rows(AllRows).Count);
            this.Press(form, "btn_delete", DialogResult.Yes);
            Assert.Equal(new[] { "مریم|احمدی|maryam|456" }, Rows(AllRows));
            Assert.Equal(1, Grid(form).Rows.Count);
        }

        [Fact]
        public void RefreshClearsAndListsEveryRowAndDropsThePick()
        {
            User("مریم", "احمدی", "maryam", "456");
            Newuser_Frm form = this.Open<Newuser_Frm>();
            Raise(Grid(form), 0, "OnClick", EventArgs.Empty);
            this.Press(form, "btn_new");
            Type(form, "علی", "رضایی", "ali", "123", "123");
            // Added behind the form's back, so only a reload can show it.
            User("رضا", "کریمی", "reza", "789");
            this.Press(form, "btn_refresh");
            Assert.Equal(new[] { "", "", "", "", "" }, Texts(form));
            Assert.Equal(2, Grid(form).Rows.Count);
            Assert.Equal(new[] { true, false, true, true }, Buttons(form));
            // With the pick dropped, the edit changes no row and only warns.
            this.Press(form, "btn_edit");
            Assert.Equal(new[] { "مریم|احمدی|maryam|456", "رضا|کریمی|reza|789" }, Rows(AllRows));
            Assert.Equal(new[] { "هشدار" }, this.dialogs);
        }
    }
}
