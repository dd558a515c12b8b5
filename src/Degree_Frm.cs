/*
 * Keeps the TblDegree table of degree levels and fields of study in a dialog. The grid lists the
 * rows, and clicking or pressing keys on it copies the current row into id, com_madrak and
 * txt_reshte. The toolbar inserts, updates or deletes by building SQL text with Quote and sending
 * it through ConnectDb, then FullGrid reloads every row and reapplies the column headers.
 * Enable_Btn and Disable_Btn switch between browsing mode and entry mode. Typing in txt_search
 * requeries with a LIKE match on both columns, and a double-click picks a row and closes the
 * dialog.
 */
namespace BrineTo
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class Degree_Frm : Form
    {
        /// <summary>
        /// Key of the picked row as text, taken from grid column 0; null means no row is picked,
        /// which btn_edit_Click checks before updating.
        /// </summary>
        public string id;
        private DataGridView Gridview_Madrak;
        private TextBox txt_search;
        private PictureBox pictureBox1;
        private Label label3;
        private ToolStrip toolStrip1;
        private ToolStripButton btn_new;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btn_save;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btn_edit;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btn_delete;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton btn_cancel;
        private ToolStripSeparator toolStripSeparator5;
        private Label label1;
        public TextBox txt_reshte;
        public ComboBox com_madrak;
        /// <summary>
        /// Handlers bracket their statements with connect and disconnect on this one instance.
        /// </summary>
        private ConnectDb dbs = new ConnectDb();
        private DataTable dt = new DataTable();
        private IContainer components = null;

        public Degree_Frm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the surrounding SQL literal, e.g.
        /// O'Neil becomes O''Neil; null passes through and concatenates as an empty literal.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs after every DataSource assignment, since rebinding regenerates the columns; indexes
        /// 0 to 2 are taken as key, degree and field, the same order RowIndex reads them in.
        /// </summary>
        public void HeaderText()
        {
            this.Gridview_Madrak.Columns[1].HeaderText = "مدرک تحصیلی";
            this.Gridview_Madrak.Columns[2].HeaderText = "رشته تحصیلی";
            this.Gridview_Madrak.Columns[1].Width = 187;
            this.Gridview_Madrak.Columns[2].Width = 330;
            this.Gridview_Madrak.Columns[0].Visible = false;
        }

        /// <summary>
        /// Clears the fields and reloads all rows, returning to browsing mode without writing
        /// anything.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.empty();
            this.dbs.disconnect();
            this.FullGrid();
            this.Enable_Btn();
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("کاربر محترم آیا مطمئن به حذف مدرک تحصیلی مورد نظر می باشید؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                this.dbs.connect();
                // If no row was picked since the fields were last cleared, id is null and the
                // literal becomes ID='', so no row matches.
                this.dbs.docommand("Delete From TblDegree Where ID='" + Quote(this.id) + "'");
                this.dbs.disconnect();
                this.FullGrid();
                this.Enable_Btn();
                this.empty();
            }
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            if (this.id == null)
            {
                MessageBox.Show("کاربر محترم ابتدا مدرک تحصیلی مورد نظر را از جدول انتخاب کنید", "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.dbs.connect();
            // Writes the current combo text and field text over the picked row; the N prefix makes
            // the literals Unicode so non-ASCII text is kept.
            this.dbs.docommand("Update TblDegree Set degree=N'" + Quote(this.com_madrak.Text) + "',reshte=N'" + Quote(this.txt_reshte.Text) + "' Where ID='" + Quote(this.id) + "'");
            this.dbs.disconnect();
            this.FullGrid();
            this.Enable_Btn();
            this.empty();
            MessageBox.Show("کاربر محترم عملیات ویرایش مدرک تحصیلی با موفقیت انجام شد", "پیغام", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btn_new_Click(object sender, EventArgs e)
        {
            // Clears the pick and enters entry mode, so the typed values go to Save as a new row
            // rather than onto an existing one.
            this.com_madrak.Focus();
            this.empty();
            this.dbs.disconnect();
            this.FullGrid();
            this.Disable_Btn();
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            this.dbs.connect();
            // No ID is given, so the key is left to the database.
            this.dbs.docommand("Insert Into TblDegree(degree,reshte) Values(N'" + Quote(this.com_madrak.Text) + "',N'" + Quote(this.txt_reshte.Text) + "')");
            this.dbs.disconnect();
            this.FullGrid();
            this.Enable_Btn();
            this.empty();
            MessageBox.Show("کاربر محترم عملیات ثبت مدرک تحصیلی با موفقیت انجام شد", "پیغام", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Entry mode: only Save is enabled, so New, Edit and Delete cannot run until Save or
        /// Cancel calls Enable_Btn.
        /// </summary>
        public void Disable_Btn()
        {
            this.btn_new.Enabled = false;
            this.btn_save.Enabled = true;
            this.btn_edit.Enabled = false;
            this.btn_delete.Enabled = false;
        }

        /// <summary>
        /// Browsing mode: the opposite of Disable_Btn, with Save off.
        /// </summary>
        public void Enable_Btn()
        {
            this.btn_new.Enabled = true;
            this.btn_save.Enabled = false;
            this.btn_edit.Enabled = true;
            this.btn_delete.Enabled = true;
        }

        public void empty()
        {
            // Clearing txt_search raises its TextChanged, which requeries the grid. The level in
            // com_madrak is kept; the picked row's id is dropped, so Edit and Delete need a new pick.
            this.txt_reshte.Text = null;
            this.txt_search.Text = null;
            this.id = null;
        }

        /// <summary>
        /// Replaces the grid's source with a fresh table of all rows, dropping any search filter
        /// from view.
        /// </summary>
        public void FullGrid()
        {
            this.dbs.connect();
            this.Gridview_Madrak.DataSource = this.dbs.select("Select * From TblDegree");
            this.dbs.disconnect();
            this.HeaderText();
        }

        private void Gridview_Madrak_Click(object sender, EventArgs e)
        {
            // A missing current row or a null cell throws inside RowIndex; the exception is
            // swallowed and the previous pick stays.
            try
            {
                this.RowIndex();
            }
            catch (Exception)
            {
            }
        }

        private void Gridview_Madrak_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.RowIndex();
                // Closes only after RowIndex filled the public id and text fields, so the opening
                // form can read the pick. If RowIndex throws, the form stays open. The close waits
                // until the grid has finished its double-click, which under Mono still reads the grid.
                base.BeginInvoke(new MethodInvoker(base.Close));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raised before the grid moves on an arrow key, so this reads the old row; KeyUp below
        /// reads the row after the move.
        /// </summary>
        private void Gridview_Madrak_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                this.RowIndex();
            }
            catch (Exception)
            {
            }
        }

        private void Gridview_Madrak_KeyUp(object sender, KeyEventArgs e)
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
        /// The grid is first filled on Load, once the controls exist, so HeaderText finds its
        /// columns.
        /// </summary>
        private void Degree_Frm_Load(object sender, EventArgs e)
        {
            this.FullGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt_reshte = new TextBox();
            this.Gridview_Madrak = new DataGridView();
            this.txt_search = new TextBox();
            this.label3 = new Label();
            this.toolStrip1 = new ToolStrip();
            this.btn_new = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btn_save = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btn_edit = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btn_delete = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.btn_cancel = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.label1 = new Label();
            this.com_madrak = new ComboBox();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)this.Gridview_Madrak).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.txt_reshte.BackColor = Color.White;
            this.txt_reshte.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.txt_reshte.Location = new Point(23, 49);
            this.txt_reshte.Name = "txt_reshte";
            this.txt_reshte.RightToLeft = RightToLeft.No;
            this.txt_reshte.Size = new Size(442, 27);
            this.txt_reshte.TabIndex = 1;
            this.txt_reshte.TextAlign = HorizontalAlignment.Right;
            this.Gridview_Madrak.AllowUserToAddRows = false;
            this.Gridview_Madrak.AllowUserToDeleteRows = false;
            this.Gridview_Madrak.AllowUserToResizeColumns = false;
            this.Gridview_Madrak.AllowUserToResizeRows = false;
            this.Gridview_Madrak.BackgroundColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.Gridview_Madrak.ColumnHeadersHeight = 37;
            this.Gridview_Madrak.Location = new Point(4, 137);
            this.Gridview_Madrak.Name = "Gridview_Madrak";
            this.Gridview_Madrak.RightToLeft = RightToLeft.Yes;
            this.Gridview_Madrak.Size = new Size(560, 394);
            this.Gridview_Madrak.TabIndex = 8;
            this.Gridview_Madrak.Click += new EventHandler(this.Gridview_Madrak_Click);
            this.Gridview_Madrak.DoubleClick += new EventHandler(this.Gridview_Madrak_DoubleClick);
            this.Gridview_Madrak.KeyDown += new KeyEventHandler(this.Gridview_Madrak_KeyDown);
            this.Gridview_Madrak.KeyUp += new KeyEventHandler(this.Gridview_Madrak_KeyUp);
            this.txt_search.BackColor = Color.PaleGoldenrod;
            this.txt_search.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.txt_search.Location = new Point(4, 104);
            this.txt_search.Name = "txt_search";
            this.txt_search.RightToLeft = RightToLeft.Yes;
            this.txt_search.Size = new Size(524, 27);
            this.txt_search.TabIndex = 3;
            this.txt_search.TextChanged += new EventHandler(this.txt_search_TextChanged);
            this.label3.AutoSize = true;
            this.label3.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.label3.Location = new Point(475, 53);
            this.label3.Name = "label3";
            this.label3.RightToLeft = RightToLeft.Yes;
            this.label3.Size = new Size(84, 20);
            this.label3.TabIndex = 73;
            this.label3.Text = "رشته تحصیلی :";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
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
                this.btn_cancel,
                this.toolStripSeparator5});
            this.toolStrip1.Location = new Point(0, 547);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RightToLeft = RightToLeft.Yes;
            this.toolStrip1.Size = new Size(568, 37);
            this.toolStrip1.TabIndex = 88;
            this.toolStrip1.Text = "toolStrip1";
            this.btn_new.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_new.Image = Properties.Resources.New;
            this.btn_new.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_new.ImageTransparentColor = Color.Magenta;
            this.btn_new.Name = "btn_new";
            this.btn_new.Size = new Size(34, 34);
            this.btn_new.Text = "جدید";
            this.btn_new.Click += new EventHandler(this.btn_new_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 37);
            this.btn_save.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_save.Image = Properties.Resources.Save;
            this.btn_save.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_save.ImageTransparentColor = Color.Magenta;
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new Size(34, 34);
            this.btn_save.Text = "ذخیره";
            this.btn_save.Click += new EventHandler(this.btn_save_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 37);
            this.btn_edit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_edit.Image = Properties.Resources.Edit;
            this.btn_edit.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_edit.ImageTransparentColor = Color.Magenta;
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new Size(34, 34);
            this.btn_edit.Text = "ویرایش";
            this.btn_edit.Click += new EventHandler(this.btn_edit_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 37);
            this.btn_delete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_delete.Image = Properties.Resources.Delete;
            this.btn_delete.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_delete.ImageTransparentColor = Color.Magenta;
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new Size(34, 34);
            this.btn_delete.Text = "حذف";
            this.btn_delete.Click += new EventHandler(this.btn_delete_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 37);
            this.btn_cancel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_cancel.Image = Properties.Resources.cancels;
            this.btn_cancel.ImageScaling = ToolStripItemImageScaling.None;
            this.btn_cancel.ImageTransparentColor = Color.Magenta;
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(36, 34);
            this.btn_cancel.Text = "انصراف";
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 37);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("B Yekan", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.label1.Location = new Point(474, 17);
            this.label1.Name = "label1";
            this.label1.RightToLeft = RightToLeft.Yes;
            this.label1.Size = new Size(85, 20);
            this.label1.TabIndex = 90;
            this.label1.Text = "مدرک تحصیلی :";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.com_madrak.Font = new Font("B Yekan", 9.75f);
            this.com_madrak.FormattingEnabled = true;
            this.com_madrak.Items.AddRange(new object[] { "زیر دیپلم", "دیپلم", "فوق دیپلم", "لیسانس", "فوق لیسانس", "دکتری", "مدارک بالاتر" });
            this.com_madrak.Location = new Point(275, 15);
            this.com_madrak.Name = "com_madrak";
            this.com_madrak.RightToLeft = RightToLeft.Yes;
            this.com_madrak.Size = new Size(190, 28);
            this.com_madrak.TabIndex = 0;
            this.pictureBox1.Image = Properties.Resources.search_small;
            this.pictureBox1.Location = new Point(535, 104);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(26, 24);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 70;
            this.pictureBox1.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(568, 584);
            base.Controls.Add(this.com_madrak);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.toolStrip1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.txt_search);
            base.Controls.Add(this.Gridview_Madrak);
            base.Controls.Add(this.txt_reshte);
            base.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "Degree_Frm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "فرم تعریف مدرک تحصیلی";
            base.Load += new EventHandler(this.Degree_Frm_Load);
            ((ISupportInitialize)this.Gridview_Madrak).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Copies the current row's three cells into the public fields; a DBNull cell yields an
        /// empty string through ToString.
        /// </summary>
        public void RowIndex()
        {
            this.id = this.Gridview_Madrak[0, this.Gridview_Madrak.CurrentRow.Index].Value.ToString();
            this.com_madrak.Text = this.Gridview_Madrak[1, this.Gridview_Madrak.CurrentRow.Index].Value.ToString();
            this.txt_reshte.Text = this.Gridview_Madrak[2, this.Gridview_Madrak.CurrentRow.Index].Value.ToString();
        }

        private void txt_search_TextChanged(object sender, EventArgs e)
        {
            this.dbs.connect();
            // Runs on every keystroke, one query each. An empty box gives Like N'%%', which
            // matches every row whose degree or reshte is not null.
            this.Gridview_Madrak.DataSource = this.dbs.select("Select * From TblDegree Where degree Like N'%" + Quote(this.txt_search.Text) + "%' or reshte Like N'%" + Quote(this.txt_search.Text) + "%'");
            this.dbs.disconnect();
            this.HeaderText();
        }
    }
}
