/*
 * Shows one row per correction value, with slope and intercept inputs, and sends the edited values
 * to the connected module. The constructor reads the rows from Values applied to the module's
 * current parameter. The Set button calls Values again on a parameter from GetNewParameter, checks
 * each input against the device range, copies the inputs into it and queues it. Subclasses change
 * only Values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 補正値設定: the connected logger's correction values (slope and intercept of each sensor),
    /// sent with AddQueue_SetCorrectionValue.
    /// </summary>
    public class Form_CorrectionValueSetting : Form
    {
        /// <summary>
        /// One pair of inputs per row, in the order Values yields, which the Set button matches by
        /// position.
        /// </summary>
        private readonly List<NumericUpDown[]> Inputs = new List<NumericUpDown[]>();
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 3 };
        private readonly Button button_set = new Button { Text = "設定" };

        public Form_CorrectionValueSetting()
        {
            Text = "補正値設定";
            Icon = Class_AppStatus.AppIcon;
            ClientSize = new System.Drawing.Size(360, 300);
            // An empty header cell sits above the name column; with three columns, each name label
            // and its two inputs fill one row.
            table.Controls.Add(new Label { Text = "", AutoSize = true });
            table.Controls.Add(new Label { Text = "傾き", AutoSize = true });
            table.Controls.Add(new Label { Text = "切片", AutoSize = true });
            foreach (KeyValuePair<string, Class_CV_One> value in Values(Form_LogStickControlPanel_.LogStickModule.LogStickParameter))
            {
                NumericUpDown[] inputs = { Input(value.Value.CV_Slope, value.Value.CV_Slope_DecimalPlace), Input(value.Value.CV_Intercept, value.Value.CV_Intercept_DecimalPlace) };
                table.Controls.Add(new Label { Text = value.Key, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.AddRange(inputs);
                Inputs.Add(inputs);
            }
            Button close = new Button { Text = "閉じる" };
            close.Click += (sender, e) => Close();
            button_set.Click += button_set_Click;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { close, button_set });
            Controls.Add(table);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Each step changes the last shown decimal place, e.g. decimal_place 2 gives Increment
        /// 0.01.
        /// </summary>
        private static NumericUpDown Input(double value, int decimal_place)
        {
            return new NumericUpDown
            {
                DecimalPlaces = decimal_place,
                Increment = (decimal)Math.Pow(10, -decimal_place),
                Minimum = -1000000,
                Maximum = 1000000,
                Value = (decimal)value,
                Width = 100,
            };
        }

        /// <summary>The correction values shown, by name, taken from parameter p.</summary>
        protected virtual IEnumerable<KeyValuePair<string, Class_CV_One>> Values(Class_LogStickParameter p)
        {
            Class_CorrectionValue cv = p.CorrectionValue;
            yield return new KeyValuePair<string, Class_CV_One>("ACM1", cv.ACM1);
            yield return new KeyValuePair<string, Class_CV_One>("ACM2", cv.ACM2);
            yield return new KeyValuePair<string, Class_CV_One>("ACM3", cv.ACM3);
            yield return new KeyValuePair<string, Class_CV_One>("ACM4", cv.ACM4);
            yield return new KeyValuePair<string, Class_CV_One>("ACM5", cv.ACM5);
            yield return new KeyValuePair<string, Class_CV_One>("温度", cv.TEMP);
            yield return new KeyValuePair<string, Class_CV_One>("湿度", cv.HUMI);
        }

        /// <summary>
        /// The device holds each value as a signed 16-bit count of its last decimal place, so a
        /// value beyond that is refused.
        /// </summary>
        private void button_set_Click(object sender, EventArgs e)
        {
            Class_LogStickParameter p = Form_LogStickControlPanel_.LogStickModule.GetNewParameter();
            int row = 0;
            // Values must yield the same rows in the same order as in the constructor, since
            // inputs are taken by row number.
            foreach (KeyValuePair<string, Class_CV_One> value in Values(p))
            {
                NumericUpDown[] inputs = Inputs[row++];
                foreach (NumericUpDown input in inputs)
                {
                    // E.g. 327.67 with 2 places gives 32767, the highest accepted, while 327.68
                    // gives 32768 and is refused. With 1 place the range is -3276.8 to 3276.7.
                    decimal count = input.Value * (decimal)Math.Pow(10, input.DecimalPlaces);
                    if (count < short.MinValue || count > short.MaxValue)
                    {
                        MessageBox.Show(value.Key + " の補正値が設定範囲を超えています", "設定", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Nothing is queued when a value is refused; rows before it were already
                        // written, but only into p.
                        return;
                    }
                }
                value.Value.CV_Slope = (double)inputs[0].Value;
                value.Value.CV_Intercept = (double)inputs[1].Value;
                // The decimal places are copied back unchanged, since the inputs never change
                // them.
                value.Value.CV_Slope_DecimalPlace = inputs[0].DecimalPlaces;
                value.Value.CV_Intercept_DecimalPlace = inputs[1].DecimalPlaces;
            }
            // Disabled until the callback runs, so a second click can't queue another request.
            button_set.Enabled = false;
            Form_LogStickControlPanel_.LogStickModule.AddQueue_SetCorrectionValue(p, SetCorrectionValue_Completed);
        }

        private void SetCorrectionValue_Completed(object sender, ComminicationCompletedEventArgs e)
        {
            button_set.Enabled = true;
            if (!e.AllCommunicationParameter.CompletedNormally)
            {
                MessageBox.Show("設定出来ませんでした", "設定", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("設定しました", "設定", MessageBoxButtons.OK);
            Close();
        }
    }
}
