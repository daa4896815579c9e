/*
 * Static helpers that report facts about the running program and switch Windows sleep prevention
 * on and off. AppName is read from the executing assembly, and InspectionMode is derived from that
 * name. Three of the module-enabled flags depend on InspectionMode, so renaming the built assembly
 * changes them. SystemRequiredCancellation undoes what SystemRequiredSet turns on, so the two are
 * used as a pair.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace QuaveZa
{
    /// <summary>
    /// アプリケーションに関する静的情報の取得
    /// </summary>
    class Class_AppStatus
    {
        // 定数

        /// <summary>スレーブ登録数</summary>
        public const int SlaveCount = 20;


        /// <summary>スリープ禁止</summary>
        [DllImport("kernel32.dll")]
        private static extern ExecutionState SetThreadExecutionState(ExecutionState esFlags);

        #region プロパティ

        /// <summary>このアプリケーション自身の名前</summary>
        public static string AppName
        {
            // Read again on every access, giving the assembly's simple name without version or
            // culture.
            get { return Assembly.GetExecutingAssembly().GetName().Name; }
        }

        /// <summary>このアプリケーション自身のアイコン</summary>
        public static Icon AppIcon
        {
            get { return Properties.Resources.CL500_TH_ICON_Form; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// スリープ禁止設定
        /// </summary>
        public static void SystemRequiredSet()
        {
            // Continuous keeps the request in force for the thread after this call returns, until
            // another call replaces it.
            SetThreadExecutionState(ExecutionState.SystemRequired | ExecutionState.Continuous);
        }

        /// <summary>
        /// スリープ禁止解除
        /// </summary>
        public static void SystemRequiredCancellation()
        {
            // Passing Continuous alone replaces the earlier flags and drops SystemRequired, so the
            // system may sleep again.
            SetThreadExecutionState(ExecutionState.Continuous);
        }
        #endregion




        #region 検査モードフラグ

        /// <summary>検査モードフラグ</summary>
        public static bool InspectionMode { get { return AppName.Contains("検査"); } }

        #endregion

        #region デバッグ

        /// <summary>応答コマンドモデル名のデバッグ文字列</summary>
        public static string DebugResCommandModelName
        {
            get
            {
                return "";
            }
        }

        #endregion

        #region TORVEREL

        /// <summary>OMC対応(True：受信可能)</summary>
        public static bool TORVEREL_ModuleEnabled
        {
            get
            {
                // This flag is enabled only in builds whose assembly name contains 検査. Every other
                // build returns false.
                if (InspectionMode)
                {
                    return true;
                }

                return false;
            }
        }
        #endregion


        #region ASONEモジュールの有効/無効フラグ

        /// <summary>ASONE対応(True：受信可能)</summary>
        public static bool PRIRETOR_ModuleEnabled
        {
            get
            {
                // Follows the same rule as TORVEREL_ModuleEnabled: it is enabled only in
                // inspection mode.
                if (InspectionMode)
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region BELLARIOモジュールの有効/無効フラグ

        /// <summary>BELLARIO対応(True：受信可能)</summary>
        public static bool BELLARIO_ModuleEnabled
        {
            get
            {
                // Follows the same rule as TORVEREL_ModuleEnabled: it is enabled only in
                // inspection mode.
                if (InspectionMode)
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region UEDAモジュールの有効/無効フラグ

        /// <summary>UEDA対応(True：受信可能)</summary>
        public static bool BELRILIX_ModuleEnabled
        {
            get
            {
                // Unlike the three flags above, this flag ignores InspectionMode and is enabled in
                // every build.
                return true;
            }
        }

        #endregion
    }
}
