/*
 * Holds the number of one e-mail destination, fixed when the object is created and read-only
 * afterwards.
 */
namespace QuaveZa
{
    /// <summary>E-mail送信先 (Class_All_E_MailAddressの1件)</summary>
    public class Class_E_MailAddress
    {
        /// <summary>送信先番号</summary>
        public int Index { get; }

        public Class_E_MailAddress(int index)
        {
            Index = index;
        }
    }
}
