using System;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 日時入力 (year to minute, with up/down buttons). A value outside the picker's range, such
    /// as new DateTime(0), is shown as the nearest date it can hold.
    /// </summary>
    public class Control_DateTimeUpDown : UserControl
    {
        private readonly DateTimePicker picker = new DateTimePicker
        {
            Dock = DockStyle.Fill,
            Format = DateTimePickerFormat.Custom,
            CustomFormat = "yyyy/MM/dd HH:mm",
            ShowUpDown = true,
        };

        public Control_DateTimeUpDown()
        {
            Controls.Add(picker);
        }

        public DateTime Value
        {
            get { return picker.Value; }
            set
            {
                if (value < picker.MinDate) value = picker.MinDate;
                if (value > picker.MaxDate) value = picker.MaxDate;
                picker.Value = value;
            }
        }
    }
}
