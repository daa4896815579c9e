/*
 * Declares a base form whose virtual members do nothing or only store values, so derived forms
 * override just the behaviour they support.
 */
using System.Windows.Forms;

namespace QuaveZa
{
  public class From_Data : Form
  {
    public virtual event FormClosingEventHandler BeforeFormClosing;

    public virtual bool ButtonEnabled { get; set; }

    public virtual void GraphRangeLatestDraw(long WidthTicks)
    {
    }

    public virtual bool ZoomEnabled { get; set; }

    public virtual void RangeLatestOff()
    {
    }

    public virtual Class_AllData AllData { get; set; }
  }
}
