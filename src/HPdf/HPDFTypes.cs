using System;
using System.Runtime.InteropServices;

namespace HPdf
{
    /// <summary>
    ///  This is the pattern of line dash.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HPdfDashMode
    {
        /// <summary>
        /// This array stands for the lengths of dashing segments. 
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ushort[] ptn;

        /// <summary>
        /// This is the displacement in the pattern (start of the dash phase).
        /// </summary>
        public uint phase;
    }

    /// <summary>
    /// Rectangle, float values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HPdfBox
    {
        /// <summary>
        /// lower left X-coordinate
        /// </summary>
        public Single left;
        /// <summary>
        /// lower left Y-coordinate
        /// </summary>
        public Single bottom;
        /// <summary>
        /// upper right X-coordinate
        /// </summary>
        public Single right;
        /// <summary>
        /// upper right Y-coordinate
        /// </summary>
        public Single top;
    }

    /// <summary>
    /// Color value. 
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HPdfCMYKColor
    {
        /// <summary>
        /// Sequential layout passes these four Single fields in declaration order. The native side
        /// reads them by position, not by name, so reordering them changes which channel each value
        /// lands in.
        /// </summary>
        public Single c;
        public Single m;
        public Single y;
        public Single k;
    }
}
