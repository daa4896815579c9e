/*
 * Holds an LTE status of two flags and two integers. Reset sets the flags to false and the
 * integers to -1, and the constructor calls it.
 */
namespace QuaveZa
{
    public class Class_Parameter_LTE_Status
    {

        public bool Busy { get; set; }
        public bool TransmissionResult { get; set; }

        public int ConnectionStatus { get; set; }
        public int ElectricFieldIntensity { get; set; }

        public Class_Parameter_LTE_Status()
        {
            Reset();
        }

        public void Reset()
        {
            Busy = false;
            TransmissionResult = false;
            // Because -1 is used here, a reset value can be told apart from a reading of zero.
            ConnectionStatus = -1;
            ElectricFieldIntensity = -1;
        }

    }
}
