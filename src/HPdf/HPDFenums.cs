using System;

namespace HPdf
{
    /// <summary>
    /// This is the error handler. 
    /// error_no is the error number defined in standard, 
    /// and detail_no is the detail number which depends of each implements.
    /// </summary>
    public delegate void HPDF_ErrorHandler(UInt32 error_no, UInt32 detail_no, IntPtr user_data);

    /// <summary>
    /// This is definition of highlite mode
    /// </summary>
    public enum HPdfAnnotHighlightMode : uint
    {
        /// <summary>
        /// No highlighting.
        /// </summary>
        HPDF_ANNOT_NO_HIGHTLIGHT = 0,
        /// <summary>
        /// Invert the contents of the annotation rectangle. 
        /// </summary>
        HPDF_ANNOT_INVERT_BOX = 1,
        /// <summary>
        /// Invert the annotation's border. 
        /// </summary>
        HPDF_ANNOT_INVERT_BORDER = 2,
        /// <summary>
        /// Display the annotation's down appearance, if any.
        /// </summary>
        HPDF_ANNOT_DOWN_APPEARANCE = 3,
        /// <summary>
        /// The EOF value equals the count of the modes above it. Values are explicit uint so they
        /// cross interop unchanged, and renumbering changes what the native side receives.
        /// </summary>
        HPDF_ANNOT_HIGHTLIGHT_MODE_EOF = 4
    }

    /// <summary>
    /// The style of icon.
    /// </summary>
    public enum HPdfAnnotIcon : uint
    {
        /// <summary>
        /// Contiguous values 0..6. The EOF value 7 equals the number of icons.
        /// </summary>
        HPDF_ANNOT_ICON_COMMENT = 0,
        HPDF_ANNOT_ICON_KEY = 1,
        HPDF_ANNOT_ICON_NOTE = 2,
        HPDF_ANNOT_ICON_HELP = 3,
        HPDF_ANNOT_ICON_NEW_PARAGRAPH = 4,
        HPDF_ANNOT_ICON_PARAGRAPH = 5,
        HPDF_ANNOT_ICON_INSERT = 6,
        HPDF_ANNOT_ICON_EOF = 7
    }

    /// <summary>
    /// Color Spaces
    /// </summary>
    public enum HPdfColorSpace : uint
    {
        /// <summary>
        /// Contiguous values 0..10. The EOF value 11 equals the number of color spaces.
        /// </summary>
        HPDF_CS_DEVICE_GRAY = 0,
        HPDF_CS_DEVICE_RGB = 1,
        HPDF_CS_DEVICE_CMYK = 2,
        HPDF_CS_CAL_GRAY = 3,
        HPDF_CS_CAL_RGB = 4,
        HPDF_CS_LAB = 5,
        HPDF_CS_ICC_BASED = 6,
        HPDF_CS_SEPARATION = 7,
        HPDF_CS_DEVICE_N = 8,
        HPDF_CS_INDEXED = 9,
        HPDF_CS_PATTERN = 10,
        HPDF_CS_EOF = 11
    }

    /// <summary>
    /// Type of byte.
    /// </summary>
    public enum HPdfByteType : uint
    {
        /// <summary>
        /// Explicit uint values passed across interop as they are. This enum has no EOF member.
        /// </summary>
        HPDF_BYTE_TYPE_SINGLE = 0,
        HPDF_BYTE_TYPE_LEAD = 1,
        HPDF_BYTE_TYPE_TRIAL = 2,
        HPDF_BYTE_TYPE_UNKNOWN = 3
    }
}
