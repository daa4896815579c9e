/*
 * Builds a list of four e-mail address entries at construction, passing each its index, 0 through
 * 3.
 */
using System.Collections.Generic;

namespace QuaveZa
{
    public class Class_All_E_MailAddress : List<Class_E_MailAddress>
    {
        public Class_All_E_MailAddress()
        {
            for (int i = 0; i <= 3; i++)
            {
                this.Add(new Class_E_MailAddress(i));
            }

        }
    }
}
