/*
 * Builds requests to the sakura.io datastore channel API and picks single fields out of the
 * returned text. GetDataStoreV1Channels returns the raw response. The Extract methods each take
 * one block of that response, split it into lines, and take pieces found by Tools.GetRegex. A
 * block containing meta is treated as the paging block, and ExtractCursorFromBlock reads the
 * cursor from it to pass into the next request. Blocks containing channel but not meta are treated
 * as data records. These are substring tests rather than JSON parsing, so each field must sit on
 * its own line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace QuaveZa
{
    /// <summary>
    /// sakura.ioのデータストアからデータを取得する
    /// </summary>
    class Class_sakura_io
    {
        /// <summary>
        /// sakura.ioから過去のデータを取り出す
        /// </summary>
        /// <param name="token"></param>
        /// <param name="module"></param>
        /// <param name="size"></param>
        /// <param name="cursor"></param>
        /// <param name="channel">このECにする但しNull与えたり何もなしは不可</param>
        /// <returns></returns>
        public static string GetDataStoreV1Channels(
            string token, string module, int size, string cursor, params int[] channel
            )
        {
            // Values are appended as given. Only the cursor below is URL-encoded.
            string s1 = "?token=" + token;
            string s2 = "&module=" + module;
            string s3 = "&size=" + size.ToString();

            string s4 = "&channel=";
            // Joins the channel numbers with commas. For example, channels 1, 2 and 5 give
            // &channel=1,2,5. With no channel arguments, the parameter is sent with no value.
            for (int i = 0; i < channel.Length; i++)
            {
                if (i > 0)
                {
                    s4 += ",";
                }
                s4 += channel[i].ToString();
            }

            string s5;
            // An empty cursor asks for the first page. A cursor taken from a previous response's
            // meta block asks for the page that follows it.
            if (cursor != "")
            {
                s5 = "&cursor=" + HttpUtility.UrlEncode(cursor);
            }
            else
            {
                s5 = "";
            }


            // Channel is placed last in the query. The result is an empty string when there is no
            // network or the request fails. QUAVEZA_SAKURA_URL replaces the service's address.
            return Class_Network.GetHTML(
                (Environment.GetEnvironmentVariable("QUAVEZA_SAKURA_URL") ?? "https://api.sakura.io") + "/datastore/v1/channels" +
                s1 + s2 + s3 + s5 + s4,
                Encoding.GetEncoding("shift_jis")
                );
        }


        /// <summary>
        /// JSONファイル内から値を取り出す
        /// </summary>
        /// <param name="Block"></param>
        /// <returns></returns>
        public static string ExtractValueFromBlock(string Block)
        {

            // Any occurrence of meta, even inside a value, marks the block as the paging block,
            // and the result is empty.
            if (Block.Contains("meta"))
            {
                return "";

            }

            if (false == Block.Contains("channel"))
            {
                return "";
            }

            string[] strArray = { "\r\n", "\r", "\n" };
            // Splits on every line-ending style and drops blank lines, so each field is examined
            // on its own line.
            string[] sss = Block.Split(strArray, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < sss.Length; i++)
            {
                if (sss[i].Contains("\"value\""))
                {
                    // The first line containing "value" that yields at least two quoted pieces
                    // decides the result. The second piece, which follows the key name, is
                    // returned. Lines yielding fewer pieces are skipped.
                    List<string> s = Tools.GetRegex(sss[i], "\"", "\"");
                    if (s.Count >= 2)
                    {
                        return s[1];
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// JSONファイル内からチャンネルを取り出す
        /// </summary>
        /// <param name="Block"></param>
        /// <returns></returns>
        public static int ExtractChannelFromBlock(string Block)
        {
            // -1 is the not-found result for paging blocks, blocks without channel, and blocks
            // where no line yields a number.
            if (Block.Contains("meta"))
            {
                return -1;
            }

            if (false == Block.Contains("channel"))
            {
                return -1;
            }

            string[] strArray = { "\r\n", "\r", "\n" };
            string[] sss = Block.Split(strArray, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < sss.Length; i++)
            {
                if (sss[i].Contains("\"channel\""))
                {
                    // The number is read between the colon and the next comma on the same line, so
                    // it must be unquoted and followed by a comma. Convert.ToInt32 throws on
                    // non-numeric text, and that exception is not caught here.
                    List<string> s = Tools.GetRegex(sss[i], ":", ",");
                    if (s.Count >= 1)
                    {
                        return Convert.ToInt32(s[0]);
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// JSONファイル内からデーターを取得した日時を取り出す
        /// </summary>
        /// <param name="Block"></param>
        /// <returns></returns>
        public static DateTime ExtractUploadDatetimeFromBlock(string Block)
        {
            // new DateTime() equals DateTime.MinValue and serves as the not-found result in every
            // branch.
            if (Block.Contains("meta"))
            {
                return new DateTime();
            }
            if (false == Block.Contains("channel"))
            {
                return new DateTime();
            }

            string[] strArray = { "\r\n", "\r", "\n" };
            string[] sss = Block.Split(strArray, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < sss.Length; i++)
            {
                if (sss[i].Contains("\"datetime\""))
                {
                    List<string> s = Tools.GetRegex(sss[i], "\"", "\"");
                    if (s.Count >= 2)
                    {
                        // DateTime.Parse uses the current culture and throws on text it cannot
                        // read. A trailing Z or offset gives a local time.
                        return DateTime.Parse(s[1]);
                    }
                }
            }

            return new DateTime();
        }

        /// <summary>
        /// JSONファイル内からDatastoreのカーソルを取り出す
        /// </summary>
        /// <param name="Block"></param>
        /// <returns></returns>
        public static string ExtractCursorFromBlock(string Block)
        {
            // This is the reverse of the other extractors' test: only a block containing meta can
            // hold the cursor.
            if (false == Block.Contains("meta")) { return ""; }
            if (false == Block.Contains("cursor")) { return ""; }

            string[] strArray = { "\r\n", "\r", "\n" };
            string[] sss = Block.Split(strArray, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < sss.Length; i++)
            {
                if (sss[i].Contains("\"cursor\""))
                {
                    List<string> s = Tools.GetRegex(sss[i], "\"", "\"");
                    if (s.Count >= 2)
                    {
                        return s[1];
                    }
                }
            }

            return "";
        }
    }
}
