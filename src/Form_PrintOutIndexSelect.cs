/*
 * Shows a small modal dialog that asks whether a given row should become the start or the end of
 * the print range. The static entry method resets a shared result, opens the dialog, and returns
 * whatever the button handlers stored before closing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
    public class Form_PrintOutIndexSelect : Form
    {
        /// <summary>
        /// Static so the instance's button handlers can write the choice that the static method
        /// reads after the dialog closes.
        /// </summary>
        private static Enum_PrintOutIndexSelect PrintOutIndexSelect;

        private IContainer components;
        private Button button_s;
        private Button button_e;
        private Button button_cancel;
        private Label label_row;

        public Form_PrintOutIndexSelect()
        {
            InitializeComponent();

            this.Icon = Class_AppStatus.AppIcon;
        }

        public static Enum_PrintOutIndexSelect GetPrintOutIndexSelect(int _index_)
        {
            // Reset before showing, so closing the window any way other than the start or end
            // buttons yields Cancel.
            PrintOutIndexSelect = Enum_PrintOutIndexSelect.Cancel;

            Form_PrintOutIndexSelect f = new Form_PrintOutIndexSelect();

            // The label shows the row number with a suffix, e.g. 5 becomes "5行目".
            f.label_row.Text = _index_.ToString() + "行目";

            // Blocks until a handler or the window's close box closes the form.
            f.ShowDialog();

            f.Close();
            f.Dispose();

            return PrintOutIndexSelect;
        }

        #region イベント

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_s_Click(object sender, EventArgs e)
        {
            PrintOutIndexSelect = Enum_PrintOutIndexSelect.Start;
            this.Close();
        }

        private void button_e_Click(object sender, EventArgs e)
        {
            PrintOutIndexSelect = Enum_PrintOutIndexSelect.End;
            this.Close();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button_s = new Button();
            this.button_e = new Button();
            this.button_cancel = new Button();
            this.label_row = new Label();
            this.SuspendLayout();
            // 
            // button_s
            // 
            this.button_s.Location = new Point(12, 43);
            this.button_s.Name = "button_s";
            this.button_s.Size = new Size(135, 26);
            this.button_s.TabIndex = 0;
            this.button_s.Text = "開始行に設定";
            this.button_s.UseVisualStyleBackColor = true;
            this.button_s.Click += new EventHandler(this.button_s_Click);
            // 
            // button_e
            // 
            this.button_e.Location = new Point(12, 75);
            this.button_e.Name = "button_e";
            this.button_e.Size = new Size(135, 26);
            this.button_e.TabIndex = 0;
            this.button_e.Text = "終了行に設定";
            this.button_e.UseVisualStyleBackColor = true;
            this.button_e.Click += new EventHandler(this.button_e_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new Point(87, 107);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(60, 20);
            this.button_cancel.TabIndex = 0;
            this.button_cancel.Text = "ｷｬﾝｾﾙ";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
            // 
            // label_row
            // 
            this.label_row.BorderStyle = BorderStyle.Fixed3D;
            this.label_row.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label_row.ForeColor = Color.Green;
            this.label_row.Location = new Point(12, 12);
            this.label_row.Name = "label_row";
            this.label_row.Size = new Size(135, 18);
            this.label_row.TabIndex = 1;
            this.label_row.Text = "label1";
            this.label_row.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Form_PrintOutIndexSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(161, 138);
            this.Controls.Add(this.label_row);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_e);
            this.Controls.Add(this.button_s);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "Form_PrintOutIndexSelect";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "印刷範囲指定";
            this.ResumeLayout(false);
        }
    }
}
