using System;
using System.Windows.Forms; 
namespace QuaveZa
{
    /// <summary>
    /// グラフ表示範囲変更Ev
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DataDispRangePointDateTimeChangeEventHandler(Object sender, Class_DataDispRangePointChangeEventArgs e);
    /// <summary>
    /// 表示範囲数値変更Ev
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DataDispRangePointValueChangeEventHandler(Object sender, Class_DataDispRangePointChangeEventArgs e);
}
