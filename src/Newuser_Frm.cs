/*
 * A Windows Forms screen for creating, editing and deleting rows of the TblLogin table, shown in a
 * grid with text boxes for first name, last name, username and password. The grid is loaded on
 * form load and after every write. Clicking a grid row copies its values into the text boxes and
 * stores its ID in the id field, and edit and delete then act on that ID. Every database action
 * opens the shared ConnectDb, runs one SQL string and closes it again, and text values have their
 * single quotes doubled before being placed in the SQL.
 */
namespace BrineTo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Newuser_Frm : Form
    {
        /// <summary>
        /// ID of the grid row last loaded by RowIndex, kept as text; it is null before any row is
        /// picked and after empty runs.
        /// </summary>
        private string id;
        private IContainer components = null;
        private DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn fnameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn lnameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn usernameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn passwordDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn usertypeDataGridViewTextBoxColumn;
        private ToolStrip toolStrip1;
        private ToolStripButton btn_new;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btn_save;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btn_edit;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btn_delete;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton btn_refresh;
        private ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// Shared by every handler; each use follows the order connect, select or docommand, then
        /// disconnect.
        /// </summary>
        private ConnectDb dbs = new ConnectDb();
        private DataGridView Gridview_User;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox txt_fname;
        private TextBox txt_lname;
        private TextBox txt_password;
        private TextBox txt_repassword;
        private TextBox txt_username;

        public Newuser_Frm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Entry mode: only Save is clickable, so a new user is saved before other actions come
        /// back.
        /// </summary>
        public void Disable_Btn()
        {
            this.btn_new.Enabled = false;
            this.btn_save.Enabled = true;
            this.btn_edit.Enabled = false;
            this.btn_delete.Enabled = false;
        }

        /// <summary>
        /// Clears every text box and forgets the selected row, so a later edit is refused until a
        /// row is picked again.
        /// </summary>
        public void empty()
        {
            this.txt_fname.Text = null;
            this.txt_lname.Text = null;
            this.txt_password.Text = null;
            this.txt_repassword.Text = null;
            this.txt_username.Text = null;
            this.id = null;
        }

        /// <summary>
        /// Browse mode, the reverse of Disable_Btn.
        /// </summary>
        public void Enable_Btn()
        {
            this.btn_new.Enabled = true;
            this.btn_save.Enabled = false;
            this.btn_edit.Enabled = true;
            this.btn_delete.Enabled = true;
        }

        /// <summary>
        /// Rebinds the grid to all TblLogin rows; HeaderText must run after binding because it
        /// indexes the generated columns.
        /// </summary>
        public void FullGrid()
        {
            this.dbs.connect();
            this.Gridview_User.DataSource = this.dbs.select("Select * From TblLogin");
            this.dbs.disconnect();
            this.HeaderText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil inside a quoted SQL literal; null
        /// stays null, which string concatenation then adds as empty text.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>Warns and answers false when the password and its repeat differ.</summary>
        private bool PasswordsMatch()
        {
            if (this.txt_password.Text != this.txt_repassword.Text)
            {
                MessageBox.Show("رمز عبور و تکرار آن یکسان نیست", "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Switches to entry mode and reloads the grid; the text boxes are not cleared here.
        /// </summary>
        private void btn_new_Click(object sender, EventArgs e)
        {
            this.Disable_Btn();
            this.FullGrid();
        }

        /// <summary>
        /// Clears the fields and selection, reloads the grid and returns to browse mode.
        /// </summary>
        private void btn_refresh_Click(object sender, EventArgs e)
        {
            this.empty();
            this.dbs.disconnect();
            this.FullGrid();
            this.Enable_Btn();
        }

        /// <summary>
        /// Runs only if the user answers Yes, and deletes the row whose ID is held in id.
        /// </summary>
        private void btn_delete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("آیا مطمئن به حذف کاربر مورد نظر می باشد", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                this.dbs.connect();
                this.dbs.docommand("Delete From TblLogin Where ID='" + Quote(this.id) + "'");
                this.dbs.disconnect();
                this.FullGrid();
            }
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            // Without a picked row there is no ID for the WHERE clause, so the edit stops with a
            // warning.
            if (this.id == null)
            {
                MessageBox.Show("ابتدا کاربر مورد نظر را از جدول انتخاب کنید", "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!this.PasswordsMatch())
            {
                return;
            }
            this.dbs.connect();
            // Overwrites name, username and password of the row with this ID; the N prefix marks
            // each value as a Unicode literal.
            this.dbs.docommand("Update TblLogin Set fname=N'" + Quote(this.txt_fname.Text) + "',lname=N'" + Quote(this.txt_lname.Text) + "',username=N'" + Quote(this.txt_username.Text) + "',password=N'" + Quote(this.txt_password.Text) + "' Where ID='" + Quote(this.id) + "'");
            this.dbs.disconnect();
            this.FullGrid();
            MessageBox.Show("عملیات ویرایش اطلاعات کاربر با موفقیت انجام شد", "پیغام", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// The fields are cleared and the buttons reset before the grid reloads, and the success
        /// message shows last.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            if (!this.PasswordsMatch())
            {
                return;
            }
            this.dbs.connect();
            // ID is left out of the column list, so the new row gets its ID from the database.
            this.dbs.docommand("Insert Into TblLogin(fname,lname,username,password) Values(N'" + Quote(this.txt_fname.Text) + "',N'" + Quote(this.txt_lname.Text) + "','" + Quote(this.txt_username.Text) + "','" + Quote(this.txt_password.Text) + "')");
            this.dbs.disconnect();
            this.empty();
            this.Enable_Btn();
            this.FullGrid();
            MessageBox.Show("عملیات ثبت اطلاعات کاربر با موفقیت انجام شد", "پیغام", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Any exception from RowIndex is ignored; text boxes set before the failing line keep
        /// their new values.
        /// </summary>
        private void Gridview_User_Click(object sender, EventArgs e)
        {
            try
            {
                this.RowIndex();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Assumes the bound table has at least five columns in the order ID, first name, last
        /// name, username, password; column 0 (ID) and column 4 (password) are hidden but still
        /// readable by RowIndex.
        /// </summary>
        public void HeaderText()
        {
            this.Gridview_User.Columns[1].HeaderText = "نام";
            this.Gridview_User.Columns[2].HeaderText = "نام خانوادگی";
            this.Gridview_User.Columns[3].HeaderText = "نام کاربری";
            this.Gridview_User.Columns[4].HeaderText = "رمز عبور";
            this.Gridview_User.Columns[1].Width = 110;
            this.Gridview_User.Columns[2].Width = 134;
            this.Gridview_User.Columns[3].Width = 110;
            this.Gridview_User.Columns[4].Width = 110;
            this.Gridview_User.Columns[0].Visible = false;
            this.Gridview_User.Columns[4].Visible = false;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Newuser_Frm));
            this.toolStrip1 = new ToolStrip();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.txt_repassword = new TextBox();
            this.label6 = new Label();
            this.txt_password = new TextBox();
            this.label5 = new Label();
            this.txt_username = new TextBox();
            this.label4 = new Label();
            this.txt_lname = new TextBox();
            this.label3 = new Label();
            this.txt_fname = new TextBox();
            this.label2 = new Label();
            this.Gridview_User = new DataGridView();
            this.btn_new = new ToolStripButton();
            this.btn_save = new ToolStripButton();
            this.btn_edit = new ToolStripButton();
            this.btn_delete = new ToolStripButton();
            this.btn_refresh = new ToolStripButton();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)this.Gridview_User).BeginInit();
            base.SuspendLayout();
            this.toolStrip1.AllowDrop = true;
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = Color.White;
            this.toolStrip1.Dock = DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.btn_new,
                this.toolStripSeparator1,
                this.btn_save,
                this.toolStripSeparator2,
                this.btn_edit,
                this.toolStripSeparator3,
                this.btn_delete,
                this.toolStripSeparator4,
                this.btn_refresh,
                this.toolStripSeparator6});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 449);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RightToLeft = RightToLeft.Yes;
            this.toolStrip1.Size = new Size(516, 37);
            this.toolStrip1.TabIndex = 17;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(10, 37);
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(10, 37);
            this.toolStripSeparator3.AutoSize = false;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(10, 37);
            this.toolStripSeparator4.AutoSize = false;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(10, 37);
            this.toolStripSeparator6.AutoSize = false;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(10, 37);
            this.txt_repassword.BackColor = Color.White;
            this.txt_repassword.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.txt_repassword.Location = new System.Drawing.Point(190, 139);
            this.txt_repassword.Name = "txt_repassword";
            this.txt_repassword.Size = new Size(228, 27);
            this.txt_repassword.TabIndex = 62;
            this.txt_repassword.UseSystemPasswordChar = true;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new System.Drawing.Point(421, 142);
            this.label6.Name = "label6";
            this.label6.RightToLeft = RightToLeft.Yes;
            this.label6.Size = new Size(87, 20);
            this.label6.TabIndex = 61;
            this.label6.Text = "تکرار رمز عبور :";
            this.txt_password.BackColor = Color.White;
            this.txt_password.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.txt_password.Location = new System.Drawing.Point(190, 108);
            this.txt_password.Name = "txt_password";
            this.txt_password.Size = new Size(228, 27);
            this.txt_password.TabIndex = 60;
            this.txt_password.UseSystemPasswordChar = true;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new System.Drawing.Point(450, 113);
            this.label5.Name = "label5";
            this.label5.RightToLeft = RightToLeft.Yes;
            this.label5.Size = new Size(58, 20);
            this.label5.TabIndex = 59;
            this.label5.Text = "رمز عبور :";
            this.txt_username.BackColor = Color.White;
            this.txt_username.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.txt_username.Location = new System.Drawing.Point(190, 77);
            this.txt_username.Name = "txt_username";
            this.txt_username.Size = new Size(228, 27);
            this.txt_username.TabIndex = 58;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new System.Drawing.Point(443, 81);
            this.label4.Name = "label4";
            this.label4.RightToLeft = RightToLeft.Yes;
            this.label4.Size = new Size(65, 20);
            this.label4.TabIndex = 57;
            this.label4.Text = "نام کاربری :";
            this.txt_lname.BackColor = Color.White;
            this.txt_lname.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.txt_lname.Location = new System.Drawing.Point(190, 46);
            this.txt_lname.Name = "txt_lname";
            this.txt_lname.RightToLeft = RightToLeft.Yes;
            this.txt_lname.Size = new Size(228, 27);
            this.txt_lname.TabIndex = 56;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new System.Drawing.Point(432, 50);
            this.label3.Name = "label3";
            this.label3.RightToLeft = RightToLeft.Yes;
            this.label3.Size = new Size(76, 20);
            this.label3.TabIndex = 55;
            this.label3.Text = "نام خانوادگی :";
            this.txt_fname.BackColor = Color.White;
            this.txt_fname.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.txt_fname.Location = new System.Drawing.Point(190, 15);
            this.txt_fname.Name = "txt_fname";
            this.txt_fname.RightToLeft = RightToLeft.Yes;
            this.txt_fname.Size = new Size(228, 27);
            this.txt_fname.TabIndex = 54;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new System.Drawing.Point(478, 18);
            this.label2.Name = "label2";
            this.label2.RightToLeft = RightToLeft.Yes;
            this.label2.Size = new Size(30, 20);
            this.label2.TabIndex = 53;
            this.label2.Text = "نام :";
            this.Gridview_User.AllowUserToAddRows = false;
            this.Gridview_User.AllowUserToDeleteRows = false;
            this.Gridview_User.AllowUserToResizeColumns = false;
            this.Gridview_User.AllowUserToResizeRows = false;
            this.Gridview_User.BackgroundColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.Gridview_User.ColumnHeadersHeight = 37;
            this.Gridview_User.Location = new System.Drawing.Point(5, 185);
            this.Gridview_User.Name = "Gridview_User";
            this.Gridview_User.RightToLeft = RightToLeft.Yes;
            this.Gridview_User.Size = new Size(507, 248);
            this.Gridview_User.TabIndex = 63;
            this.Gridview_User.Click += new EventHandler(this.Gridview_User_Click);
            this.btn_new.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_new.Image = (Image)resources.GetObject("btn_new.Image");
            this.btn_new.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_new.ImageTransparentColor = Color.Magenta;
            this.btn_new.Name = "btn_new";
            this.btn_new.Size = new Size(34, 34);
            this.btn_new.Text = "جدید";
            this.btn_new.Click += new EventHandler(this.btn_new_Click);
            this.btn_save.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_save.Enabled = false;
            this.btn_save.Image = (Image)resources.GetObject("btn_save.Image");
            this.btn_save.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_save.ImageTransparentColor = Color.Magenta;
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new Size(34, 34);
            this.btn_save.Text = "ذخیره";
            this.btn_save.Click += new EventHandler(this.btn_save_Click);
            this.btn_edit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_edit.Image = (Image)resources.GetObject("btn_edit.Image");
            this.btn_edit.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_edit.ImageTransparentColor = Color.Magenta;
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new Size(34, 34);
            this.btn_edit.Text = "ویرایش";
            this.btn_edit.Click += new EventHandler(this.btn_edit_Click);
            this.btn_delete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_delete.Image = (Image)resources.GetObject("btn_delete.Image");
            this.btn_delete.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_delete.ImageTransparentColor = Color.Magenta;
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new Size(34, 34);
            this.btn_delete.Text = "حذف";
            this.btn_delete.Click += new EventHandler(this.btn_delete_Click);
            this.btn_refresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_refresh.Image = BrineTo.Properties.Resources.cancels;
            this.btn_refresh.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_refresh.ImageTransparentColor = Color.Magenta;
            this.btn_refresh.Name = "btn_refresh";
            this.btn_refresh.Size = new Size(36, 34);
            this.btn_refresh.Text = "بروزرسانی";
            this.btn_refresh.Click += new EventHandler(this.btn_refresh_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(516, 486);
            base.Controls.Add(this.Gridview_User);
            base.Controls.Add(this.txt_repassword);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.txt_password);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.txt_username);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.txt_lname);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txt_fname);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.toolStrip1);
            base.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "Newuser_Frm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "فرم ایجاد کاربر جدید";
            base.Load += new EventHandler(this.Newuser_Frm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)this.Gridview_User).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Copies columns 0 to 4 of the current row into id and the text boxes; the password goes
        /// into both password boxes so that PasswordsMatch passes unless the user changes one of
        /// them.
        /// </summary>
        public void RowIndex()
        {
            this.id = this.Gridview_User[0, this.Gridview_User.CurrentRow.Index].Value.ToString();
            this.txt_fname.Text = this.Gridview_User[1, this.Gridview_User.CurrentRow.Index].Value.ToString();
            this.txt_lname.Text = this.Gridview_User[2, this.Gridview_User.CurrentRow.Index].Value.ToString();
            this.txt_username.Text = this.Gridview_User[3, this.Gridview_User.CurrentRow.Index].Value.ToString();
            this.txt_password.Text = this.Gridview_User[4, this.Gridview_User.CurrentRow.Index].Value.ToString();
            this.txt_repassword.Text = this.Gridview_User[4, this.Gridview_User.CurrentRow.Index].Value.ToString();
        }

        /// <summary>
        /// Fills the grid as soon as the form opens, which also applies the column headers.
        /// </summary>
        private void Newuser_Frm_Load(object sender, EventArgs e)
        {
            this.FullGrid();
        }
    }
}
