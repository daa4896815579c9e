/*
 * Wraps HTTP access and browser launching for the rest of the program. The static constructor sets
 * TLS 1.2 before any member here is first used. The two GetHTML overloads return a response body
 * as text. One sends a GET after checking for a network and adding default proxy credentials. The
 * other sends a form-encoded POST. Both catch every exception and return an empty string, so a
 * caller cannot tell an empty body from a failed request.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Net.NetworkInformation;

namespace QuaveZa
{
    /// <summary>突っ込み通信を行う</summary>
    public static class Class_Network
    {
        #region コンストラクタ
        static Class_Network()
        {
            // ServicePointManager settings apply to the whole process. Once this class is first
            // touched, every later WebRequest in the program uses this protocol setting.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }
        #endregion

        /// <summary>
        /// インターネットと接続出来るか調べる
        /// </summary>
        public static bool IsNetworkAvailable
        {
            get
            {
                // Only reports whether some network interface is up. It does not contact any host.
                return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            }
        }
    
    
        /// <summary>
        /// デフォルトブラウザで指定した文字列を検索する
        /// </summary>
        /// <param name="_url">指定した文字列</param>
        public static void DefaultBrowser(string _url)
        {

            // Process.Start hands the string to the shell, which opens a URL in the default
            // browser.
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(_url);

        }



        /// <summary>
        /// URLの指定文字列をソースを取得する
        /// </summary>
        /// <param name="_url">指定文字列</param>
        /// <param name="_encoding">エンコード設定</param>
        /// <returns>成功時HTMLソース、失敗時空白を返す</returns>
        public static string GetHTML(string _url, System.Text.Encoding _encoding)
        {
            // Returns an empty string without sending anything when no interface is up or the URL
            // is empty.
            if (!IsNetworkAvailable) { return ""; }
            if (_url == "") { return ""; }
            try
            {
                string ret = "";

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);

                //使用するプロキシ情報オブジェクト取得
                IWebProxy currentProxy = request.Proxy;

                //プロキシのためのクレデンシャル情報を付加
                if (currentProxy != null)
                {
                    // Passes the logged-on user's credentials to the proxy, so a proxy that
                    // requires authentication can accept the request.
                    currentProxy.Credentials = CredentialCache.DefaultCredentials;
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // The body is decoded with the caller's encoding, whatever charset the server
                    // declares.
                    ret = new System.IO.StreamReader(response.GetResponseStream(), _encoding).ReadToEnd();
                }
                return ret;
            }
            catch (Exception)
            {
            }
            return "";
        }



        /// <summary>
        /// This overload encodes postData as ASCII and sends it as a form-encoded POST without the
        /// network check. Any exception leaves ret empty.
        /// </summary>
        public static string GetHTML(string _url, System.Text.Encoding _encoding, string postData)
        {
            string ret = "";
            try
            {
                // Post this content
                byte[] _postData = Encoding.ASCII.GetBytes(postData);

                // Create an instance of WebRequest for submitting form
                WebRequest wReq = WebRequest.Create(_url);

                // Declare that we're doing an HTTP POST
                wReq.Method = "POST";

                // This is required for form posting
                wReq.ContentType = "application/x-www-form-urlencoded";

                // Declare the content length
                wReq.ContentLength = _postData.Length;

                // Get the request stream
                Stream reqStream = wReq.GetRequestStream();

                // Upload the data
                reqStream.Write(_postData, 0, _postData.Length);

                // Close the request stream
                reqStream.Close();

                // Get the response stream.
                StreamReader sr = new StreamReader(wReq.GetResponse().GetResponseStream(), _encoding);
                ret = sr.ReadToEnd();
                sr.Close();
            }
            catch
            {

            }
            return ret;

        }


        public const string allintitle = "allintitle:";
    }
}
