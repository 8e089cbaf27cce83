using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;


namespace JALVORIO.NVC_3000.MONITOR
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The count includes this process, so more than one means another copy is already
            // running. Only processes with the same executable name are counted; under Mono another
            // copy is named mono-sgen, so those are counted whose command line holds that name.
            String name = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            if (System.Diagnostics.Process.GetProcessesByName(name).Length + (Type.GetType("Mono.Runtime") == null ? 0 : System.Diagnostics.Process.GetProcessesByName("mono-sgen")
                .Count(p => System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(name + ".exe"))) > 1)
            {
                System.Windows.Forms.MessageBox.Show("多重起動はできません。");
                return;
            }

            //ハンドルされないスレッド例外が発生したときに発生する例外ハンドラを追加するためのイベント追加
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            //ハンドルされない例外のためのハンドラ追加
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Program_UnhandledException);
            
            // These two calls must run before any form is created, which is why they come before
            // Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UIGraph());

        }
        /// <summary>
        /// 2重起動防止
        /// </summary>
        /// <returns></returns>
        public static bool PrevInstance()
        {
            // 現在のプロセスを取得
            String pr = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            // 同じ名前のプロセスを取得
            if (System.Diagnostics.Process.GetProcessesByName(pr).Length > 1)
            {
                return true;
            }
            return false;        
        }
        /// <summary>
        /// スレッド例外ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Application_ThreadException(
                object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Exceptions on the UI thread land here, and the application keeps running after the
            // message is closed.
            ShowErrorMessage(e.Exception,
                "Application_ThreadExceptionによる例外通知です。");
        }



        /// <summary>
        /// スレッド以外の例外ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Program_UnhandledException(
                    object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so this cast can yield null. The runtime still
            // ends the process after this handler returns.
            Exception ex = e.ExceptionObject as Exception;
            ShowErrorMessage(ex,
                "Application_UnhandledExceptionによる例外通知です。");
        }


        /// <summary>
        /// エラー情報を表示
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="extraMessage"></param>
        public static void ShowErrorMessage(Exception ex, String extraMessage)
        {
            // The box blocks until the user closes it, and the log entry is written only after
            // that.
            MessageBox.Show(extraMessage + " \n--------------------------------------\n\n" +
                "エラーが発生しました。最寄のサンプル計測の営業所にお知らせ下さい\n\n" + "【エラー内容】\n" +
                ex.Message + "\r\n" + "【スタックトレース】 \n" + ex.StackTrace, "警告",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            WriteExceptionLog("【エラー内容】\n" + ex.Message + "\r\n" + "【スタックトレース】\r\n" + ex.StackTrace);
        }

        /// <summary>
        /// 発生したエラーを特定のフォルダに書き出す 
        /// </summary>
        /// <param name="ExceptionContents"></param>
        private static void WriteExceptionLog(String ExceptionContents)
        {
            System.IO.StreamWriter sw = null;
            // Remove(10) keeps only the date part of the culture-formatted string, for example
            // "yyyy/MM/dd" out of "yyyy/MM/dd 0:00:00". That gives one file per day.
            // '/' is a path separator and cannot appear in a file name, so the date's '/' become
            // '_'. Other date separators are left unchanged.
            String FileName = PathName.ExceptionLog + DateTime.Today.ToString().Remove(10).Replace("/", "_") + ".txt";

            ExceptionContents = DateTime.Now.ToString() + ":\r\n" + ExceptionContents + "\r\n";
            try
            {
                if (System.IO.File.Exists(FileName))
                {
                    // Each write leaves the file read-only, so the attribute has to be cleared
                    // before the file can be opened again for append.
                    System.IO.File.SetAttributes(FileName, System.IO.FileAttributes.Normal);

                    // FileShare.ReadWrite lets the log be opened elsewhere while this entry is
                    // written.
                    sw = new System.IO.StreamWriter(
                        new System.IO.FileStream(FileName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite),
                        System.Text.Encoding.GetEncoding("shift-jis"));
                }
                else
                {
                    sw = new System.IO.StreamWriter(
                        new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite),
                        System.Text.Encoding.GetEncoding("shift-jis"));
                }
                sw.Write(ExceptionContents);
                // The stream is already open, so it keeps write access. The read-only flag only
                // affects later opens.
                System.IO.File.SetAttributes(FileName, System.IO.FileAttributes.ReadOnly);

                sw.Close();

            }
            catch (System.IO.IOException)
            {
                //IOの例外はもみ消します
            }
            catch (NullReferenceException)
            {
                //エラー書き込みの再に起きる例外は無視します

            }
        }


    }
}
