/*
 * Holds one Color, green by default, and converts implicitly to and from Color, Brush and Pen so
 * that a single value can feed any drawing call. A conversion from Brush accepts only a
 * SolidBrush. Each conversion to Brush or Pen creates a new GDI object for the caller to dispose.
 */
using System.Drawing;


using System.Windows.Forms;
using System.Xml.Serialization;

namespace QuaveZa
{
    public class OneColor
    {
        public static implicit operator OneColor(Color value_)
        {
            OneColor a = new OneColor();
            a.color_ = value_;
            return a;
        }
        public static implicit operator Color(OneColor value_)
        {
            // A null OneColor throws NullReferenceException here.
            return value_.color_;
        }
        public static implicit operator OneColor(Brush value_)
        {
            // Any other brush type throws InvalidCastException, and a null brush fails on the
            // Color access.
            SolidBrush sb = (SolidBrush)value_;
            OneColor a = new OneColor();
            a.color_ = sb.Color;
            return a;
        }
        public static implicit operator Brush(OneColor value_)
        {
            SolidBrush a = new SolidBrush(value_.color_);
            return a;
        }
        public static implicit operator OneColor(Pen value_)
        {
            OneColor a = new OneColor();
            a.color_ = value_.Color;
            return a;
        }
        public static implicit operator Pen(OneColor value_)
        {
            Pen a = new Pen(value_.color_);
            return a;
        }

        //色
        private Color color_ = Color.Green;
    }

}
