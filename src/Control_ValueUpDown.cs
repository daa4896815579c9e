using System;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 数値入力: DispDigit is the power of ten of the last digit shown (-2 shows two decimals),
    /// which is also the step of the up/down buttons.
    /// </summary>
    public class Control_ValueUpDown : NumericUpDown
    {
        public decimal MaxValue
        {
            get { return Maximum; }
            set { Maximum = value; }
        }

        public decimal MinValue
        {
            get { return Minimum; }
            set { Minimum = value; }
        }

        public int DispDigit
        {
            get { return -DecimalPlaces; }
            set
            {
                DecimalPlaces = Math.Max(0, -value);
                Increment = (decimal)Math.Pow(10, value);
            }
        }
    }
}
