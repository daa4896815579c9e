/*
 * Converts a thermistor resistance in ohms to degrees Celsius. The resistance is taken as a ratio
 * to a 10 kΩ reference and located in a table of ratio against temperature, from -40 to 125 ℃ in
 * 5-degree steps. The result is interpolated linearly in log10 of the ratio. The static
 * constructor fills the table before the first conversion, and Class_ThermistorTableRow holds each
 * temperature with its ratio and that ratio's base-10 logarithm.
 */
using System.Collections.Generic;

namespace QuaveZa
{
    /// <summary>
    /// サーミスタ TDK NTCGシリーズのクラス
    /// </summary>
    internal static class Class_Thermistor_TDK_NTCG
    {
        static Class_Thermistor_TDK_NTCG()
        {
            SetTC_Table();
        }

        /// <summary>
        /// 温度上限インデックス
        /// </summary>
        private static int TableEndIndex { get { return T_Table.Count - 1; } }

        /// <summary>
        /// 25℃時の抵抗値
        /// </summary>
        private static double R_25 { get { return 10d * System.Math.Pow(10d, 3d); } }

        /// <summary>
        /// 抵抗値から摂氏温度を算出する
        /// </summary>
        public static double Get_NTCG103JH103F_Temp_C(double ntcg_ohm)
        {
            // The ratio is taken to R_25, which is 10000 Ω. The table lists ratio 1 at 25 ℃, and
            // its ratios fall as temperature rises.
            double constant = ntcg_ohm / R_25;

            // A zero or negative ratio has no logarithm, so it is replaced by the 125 ℃ entry's
            // ratio, which yields 125.
            if (constant <= 0) { constant = T_Table[TableEndIndex].Constant; }//解析不能を下限にする


            //温度上限を探す
            int index = 0;
            // Finds the first entry whose ratio is below the input, so rows index and index-1
            // bracket it. For 10000 Ω the ratio is 1, the loop stops at 30 ℃ (0.831), and
            // interpolating between 25 and 30 returns 25. Ratios above the -40 ℃ entry stop at
            // index 1 and extrapolate below -40, while ratios below the last entry run to the end
            // and extrapolate above 125.
            for (int i = 1; i <= TableEndIndex; i++)
            {
                index = i;
                if (constant > T_Table[index].Constant) { break; }
            }
            Class_ThermistorTableRow row1 = T_Table[index];
            Class_ThermistorTableRow row2 = T_Table[index - 1];

            // a and b define the line through the two rows in (log10 ratio, temperature) space.
            // The temperature is then a*log10(constant)+b.
            double a = (row1.Temp_C - row2.Temp_C) / (row1.Constant_Log10 - row2.Constant_Log10);
            double b = row1.Temp_C - (a * row1.Constant_Log10);

            return (a * System.Math.Log10(constant)) + b;
        }


        /// <summary>
        /// テーブルをセットする
        /// </summary>
        private static void SetTC_Table()
        {
            T_Table = new List<Class_ThermistorTableRow>();
            T_Table.Add(new Class_ThermistorTableRow(-40, 18.85));
            T_Table.Add(new Class_ThermistorTableRow(-35, 14.429));
            T_Table.Add(new Class_ThermistorTableRow(-30, 11.133));
            T_Table.Add(new Class_ThermistorTableRow(-25, 8.656));
            T_Table.Add(new Class_ThermistorTableRow(-20, 6.779));
            T_Table.Add(new Class_ThermistorTableRow(-15, 5.346));
            T_Table.Add(new Class_ThermistorTableRow(-10, 4.245));
            T_Table.Add(new Class_ThermistorTableRow(-5, 3.393));
            T_Table.Add(new Class_ThermistorTableRow(0, 2.728));
            T_Table.Add(new Class_ThermistorTableRow(5, 2.207));
            T_Table.Add(new Class_ThermistorTableRow(10, 1.796));
            T_Table.Add(new Class_ThermistorTableRow(15, 1.47));
            T_Table.Add(new Class_ThermistorTableRow(20, 1.209));
            T_Table.Add(new Class_ThermistorTableRow(25, 1));
            T_Table.Add(new Class_ThermistorTableRow(30, 0.831));
            T_Table.Add(new Class_ThermistorTableRow(35, 0.694));
            T_Table.Add(new Class_ThermistorTableRow(40, 0.583));
            T_Table.Add(new Class_ThermistorTableRow(45, 0.491));
            T_Table.Add(new Class_ThermistorTableRow(50, 0.416));
            T_Table.Add(new Class_ThermistorTableRow(55, 0.354));
            T_Table.Add(new Class_ThermistorTableRow(60, 0.302));
            T_Table.Add(new Class_ThermistorTableRow(65, 0.259));
            T_Table.Add(new Class_ThermistorTableRow(70, 0.223));
            T_Table.Add(new Class_ThermistorTableRow(75, 0.192));
            T_Table.Add(new Class_ThermistorTableRow(80, 0.167));
            T_Table.Add(new Class_ThermistorTableRow(85, 0.145));
            T_Table.Add(new Class_ThermistorTableRow(90, 0.127));
            T_Table.Add(new Class_ThermistorTableRow(95, 0.111));
            T_Table.Add(new Class_ThermistorTableRow(100, 0.0975));
            T_Table.Add(new Class_ThermistorTableRow(105, 0.086));
            T_Table.Add(new Class_ThermistorTableRow(110, 0.076));
            T_Table.Add(new Class_ThermistorTableRow(115, 0.0674));
            T_Table.Add(new Class_ThermistorTableRow(120, 0.0599));
            T_Table.Add(new Class_ThermistorTableRow(125, 0.0534));
        }

        /// <summary>
        /// NTCGの換算テーブル
        /// </summary>
        private static List<Class_ThermistorTableRow> T_Table;
    }

    /// <summary>
    /// 表示テーブル行
    /// </summary>
    internal class Class_ThermistorTableRow
    {
        private double __Temp_C;
        public double Temp_C { get { return __Temp_C; } }

        private double __Constant;
        public double Constant { get { return __Constant; } }
        /// <summary>
        /// Computed on each read rather than stored.
        /// </summary>
        public double Constant_Log10 { get { return System.Math.Log10(__Constant); } }

        public Class_ThermistorTableRow(double temp_c, double constant)
        {
            __Temp_C = temp_c;
            __Constant = constant;
        }

    }

}
