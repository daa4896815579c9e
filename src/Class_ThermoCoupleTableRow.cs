/*
 * Holds one temperature and voltage pair, set once by the constructor and exposed only through
 * read-only getters, so a row cannot change after it is created.
 */
namespace QuaveZa
{
    class Class_ThermoCoupleTableRow
    {
        private double __Temp_C;
        private double __Voltage_uV;

        public Class_ThermoCoupleTableRow(double temp_c, double volt_uv)
        {
            __Temp_C = temp_c;
            __Voltage_uV = volt_uv;
        }

        public double Temp_C
        {
            get
            {
                return __Temp_C;
            }
        }

        public double Voltage_uV
        {
            get
            {
                return __Voltage_uV;
            }
        }
    }
}
