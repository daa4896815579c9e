/*
 * Models network addresses as lists of byte-sized parts: four for an IP address and six for a MAC
 * address. Each part can print itself as two-digit uppercase hex or as decimal, and the MAC
 * address joins its parts' hex forms with hyphens.
 */
using System;

namespace QuaveZa
{
    public class Class_OneAddress
    {
        private Byte value_;

        
        public Byte Value
        {
            get
            {
                return value_;
            }
            set
            {
                value_ = value;
            }
        }

        public string StrHex
        {
            get
            {
                // Pads with zeros on the left and keeps the last two characters, so 10 gives "0A"
                // and 255 gives "FF".
                string str = "00" + value_.ToString("X");
                return str.Substring(str.Length - 2, 2);
            }

        }
        public string StrDec
        {
            get
            {
                return value_.ToString();
            }
        }
        
        public Class_OneAddress()
        {
        }
    }

    public class Class_IP_Address : System.Collections.Generic.List<Class_OneAddress>
    {
        public Class_IP_Address()
        {
            for (int i = 0; i < 4; i++)
            {
                this.Add(new Class_OneAddress());
            }
        }
    }

    public class Class_MAC_Address : System.Collections.Generic.List<Class_OneAddress>
    {
        public Class_MAC_Address()
        {
            for (int i = 0; i < 6; i++)
            {
                this.Add(new Class_OneAddress());
            }
        }
        /// <summary>
        /// Example: parts 0, 26, 43, 60, 77 and 94 give 00-1A-2B-3C-4D-5E.
        /// </summary>
        public string String_
        {
            get
            {
                string str = this[0].StrHex;
                for(int i = 1; i< this.Count; i++)
                {
                    str += "-" + this[i].StrHex;
                }
                return str;
            }
        }
    }
}
