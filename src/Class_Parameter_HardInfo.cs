/*
 * Carries a device's model name, PDF-save flag and firmware version.
 */
namespace QuaveZa
{
    /// <summary>機器情報</summary>
    public class Class_Parameter_HardInfo
    {
        public string ModelName { get; set; } = "";
        public bool PDF_Save { get; set; }
        public decimal Version_ { get; set; }

        /// <summary>ファームウェアバージョン表示 (e.g. 2.00)</summary>
        public string VersionStr
        {
            // For example 1.5 becomes "1.50"; the decimal separator follows the current culture.
            get { return Version_.ToString("0.00"); }
        }
    }
}
