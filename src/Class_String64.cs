/*
 * Wraps a string so that converting to or from it keeps at most 64 characters; longer input is cut
 * to its first 64.
 */
namespace QuaveZa
{
    public class Class_String64
    {
        private string string_64_ = "";

        private static string ReSize(string base_string)
        {
            if (base_string.Length < 64)
            {
                return base_string;
            }
            else
            {
                return base_string.Substring(0, 64);
            }
        }

        public static implicit operator string(Class_String64 string64)
        {
            return Class_String64.ReSize(string64.string_64_);
        }

        /// <summary>
        /// A null string makes ReSize throw NullReferenceException when it reads Length.
        /// </summary>
        public static implicit operator Class_String64(string string64)
        {
            Class_String64 tmp = new Class_String64();
            tmp.string_64_ = Class_String64.ReSize(string64);
            return tmp;
        }

    }
}
