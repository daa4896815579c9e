/*
 * Declares the handler delegate types for data index selection, selected index changes, and graph
 * drawing date-time and display-mode changes, each taking a sender and a typed argument object.
 */
using System;
using System.Windows.Forms;
namespace QuaveZa {
    public delegate void DataIndexSelectEventHandler(Object sender, DataIndexSelectEventArgs e);
    public delegate void SelectedIndexChangeEventHandler(Object sender, SelectedIndexChangeEventArgs e);
    public delegate void GraphDrawDateTimeChangeEventHandler(Object sender, GraphDrawDateTimeChangeEventArgs e);
    public delegate void GraphDrawDispChangeModeChangeEventHandler(Object sender, GraphDrawDispChangeModeChangeEventArgs e);
}
