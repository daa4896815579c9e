/*
 * Starts the main form only if no other instance holds the named mutex; WaitOne with a zero
 * timeout checks without waiting. ReleaseMutex is wrapped because it throws when this instance
 * never acquired the mutex.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);            
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "QuaveZa");
            try
            {
                bool hasHandle = mutex.WaitOne(0, false);
                if (false == hasHandle) { return; }
                Application.Run(new Form_Main());
            }
            catch (Exception)
            {

            }
            finally
            {
                try{mutex.ReleaseMutex();}catch{}
            }
        }
    }
}
