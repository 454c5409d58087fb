/*
 * Entry point with three start modes chosen from the command line: /lof converts a source file to
 * a LOF file, /ls passes two paths to FileManager.LoadSave, and otherwise the GUI starts. Both
 * batch modes end Main right after their FileManager call, before the working directory is
 * changed. The GUI path first moves the working directory to the executable's folder, then
 * requires the license check to pass before running MainFrame.
 */
using System;
using System.Windows.Forms;
using TorviTra.View;
using TorviTra.Common;
using System.Security.Principal;
using System.Reflection;
using System.IO;

namespace TorviTra
{
    static class Program
    {

        /// <summary>
        /// メイン処理　
        /// 外部から起動できるようにする
        /// コマンドラインで起動したときは、
        /// 
        /// TorviTra.exe /lof source lof
        /// 
        /// として
        /// 
        /// source DTFファイル
        /// lof まとめLOFファイル
        /// 
        /// とする。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            

            // Tried first, so /lof takes precedence; when it returns true, nothing below runs,
            // including the license check.
            if(ConvertJaldarelToLof())
            { 
                // LOF変換で起動
                return ;
            }
            
            if ( LoadSave())
            {
                //起動
                return;
            }

            //「親フレーム」画面に処理を渡す

            //カレントパスを現在のプロセスのパスに指定するよ
            Assembly assembly = Assembly.GetEntryAssembly();
            String path = Path.GetDirectoryName(assembly.Location);
            // After this, relative paths opened by the GUI resolve against the executable's folder
            // instead of the folder it was launched from.
            Directory.SetCurrentDirectory(path);
            
            //ライセンスチェック
            LisenceManager lm = new LisenceManager();
            // A failed check returns from Main, so the process ends without showing a window.
            if (!lm.CheckLicense())
            {
                return;
            }


            // Blocks until the main window closes.
            Application.Run(new MainFrame());
        }

        /// <summary>
        /// arguments[0] is the program path, so Length &gt; 3 means at least three user arguments:
        /// the switch, the source and the target; any extras are ignored. The switch is matched
        /// case-insensitively through ToLower.
        /// </summary>
        private static bool ConvertJaldarelToLof()
        {
            //コマンドラインパラメータを取得
            String[] arguments = Environment.GetCommandLineArgs();

            //パラメータ数
            if (arguments.Length > 3)
            {
                //1番目がLOF
                if (arguments[1].ToLower().Equals("/lof"))
                {
                    //LOFに変換のみを行う
                    FileManager fm = new FileManager();
                    fm.ConvertJaldarelToLof(arguments[2], arguments[3]);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same argument shape as ConvertJaldarelToLof with /ls as the switch; it is checked only
        /// when /lof did not match.
        /// </summary>
        private static bool LoadSave()
        {
            //コマンドラインパラメータを取得
            String[] arguments = Environment.GetCommandLineArgs();

            //パラメータ数
            if (arguments.Length > 3)
            {
                if (arguments[1].ToLower().Equals("/ls"))
                {
                    //読込＆書込み
                    FileManager fm = new FileManager();
                    fm.LoadSave(arguments[2], arguments[3]);
                    return true;
                }
            }
            return false;
        }

    }
}
