/*
 * Wraps an identification name string that converts implicitly to and from string, so it can be
 * assigned and read like a plain string.
 */
namespace QuaveZa
{
    /// <summary>認識名称</summary>
    public class Class_ParameterIdentificationName
    {
        private readonly string value_;

        public Class_ParameterIdentificationName(string value)
        {
            // Null becomes an empty string, so ToString never returns null.
            value_ = value ?? "";
        }

        public static implicit operator Class_ParameterIdentificationName(string value)
        {
            return new Class_ParameterIdentificationName(value);
        }

        public static implicit operator string(Class_ParameterIdentificationName name)
        {
            return name?.value_;
        }

        public override string ToString()
        {
            return value_;
        }
    }
}
