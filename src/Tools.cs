/*
 * Collects unrelated static helpers: a reference comparison, numeric and hex string tests, a wait
 * that keeps the UI responsive, temperature conversion, decimal rounding, deep copy through
 * BinaryFormatter, fixed two-character number formatting, and regex text extraction between two
 * patterns.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;

namespace QuaveZa
{
    /// <summary>
    /// 雑多な便利クラス
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// オブジェクトの参照が同じかどうか
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool Same(object a, object b)
        {
            // Both parameters are object, so == compares references; two equal strings held in
            // distinct instances give false.
            return (a == b);
        }
        public static bool IsNumeric(string stTarget)
        {
            double dTrgData;
            // NumberStyles.Any with a null provider uses the current culture and accepts
            // separators, currency symbols and exponents, so "1,000" counts as numeric.
            return double.TryParse(stTarget, NumberStyles.Any, null, out dTrgData);
        }
        public static bool IsHex(string stTarget)
        {
            if (stTarget.Length <= 0) { return false; }
            // Matches any run of non-hex characters, so "1aF" passes and "0x1F" fails on the 'x'.
            Regex isASCII = new Regex("[^0-9A-Fa-f]+", RegexOptions.IgnoreCase);
            return !(isASCII.Match(stTarget)).Success;
        }


        public static void Wait_ms(int ms_)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms_);
            // Busy-waits while pumping messages; zero or negative values return at once.
            while (DateTime.Now.Ticks < end.Ticks)
            {
                Application.DoEvents();
            }
        }

        public static double ToCentigrade(double  Fahrenheit)
        {
            // For example, 212 gives 180 * 5 / 9 = 100.
            return (Fahrenheit - 32) * 5 / 9.0;
        }
        public static double ToFahrenheit(double  Centigrade)
        {
            return (1.8 * Centigrade) + 32;
        }

        public static decimal HalfAdjust(decimal base_value, int log10_)
        {
            decimal n = (decimal)Math.Pow(10, log10_);
            decimal a;
            if (base_value < 0)
            {
                a = -0.5m;
            }
            else
            {
                a = 0.5m;
            }
            // Scales, adds ±0.5 and truncates through long, which rounds halves away from zero:
            // 1234.5 with log10_ 1 gives 123.95, then 123, then 1230. Values beyond long's range
            // throw OverflowException.
            return Convert.ToDecimal((long)((base_value / n) + a) * n);
        }

        public static object DeepCopy(object target)
        {
            object ret=null;
            BinaryFormatter binaryFormatter =
                new BinaryFormatter();
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                // The whole object graph must be serializable; any failure is swallowed, and the
                // method returns null.
                binaryFormatter.Serialize(memoryStream, target);
                memoryStream.Position = 0;

                ret = binaryFormatter.Deserialize(memoryStream);

            }
            catch
            {
            }
            finally
            {
                //ストリームを解放する
                memoryStream.Close();

            }
            return ret;
        }


        public static string GetTwoByteHexString(int val_)
        {
            //16進
            string text;
            // Only the last two digits survive: 421 is "1a5", which becomes "A5"; -1 becomes
            // "ffffffff" and then "FF".
            text = ("00000" + Convert.ToString(val_, 16)).ToUpper();

            //2byteぶんだけ返す
            return text.Substring(text.Length - 2, 2);
        }
        public static string GetTwoByteDecString(int val_)
        {
            //10進
            string text = ("00000" + Convert.ToString(val_)).ToUpper();

            //2byteぶんだけ返す
            return text.Substring(text.Length - 2, 2);
        }
        public static List<string> GetRegex(string target, string front, string rear)
        {
            List<string> ret = new List<string>();

            // front and rear are inserted unescaped, so they act as regex patterns; the lazy group
            // spans newlines, and "<a>1</a><a>2</a>" with "<a>" and "</a>" yields "1" and "2".
            Regex regex = new Regex(
                "(" + front + ")" + // マッチされない文字列
                "(?<text>.*?)" +    // マッチする文字列
                "(" + rear + ")",   // マッチされない文字列
                RegexOptions.IgnoreCase | RegexOptions.Singleline);

            //正規表現クラスをから一致するものを探す
            for (Match match = regex.Match(target); match.Success; match = match.NextMatch())
            {
                string tmp = match.Groups["text"].Value;
                ret.Add(tmp);
            }
            return ret;
        }
    }
}
