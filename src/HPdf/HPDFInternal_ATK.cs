/*
 * Defines value types and enumerations that mirror HPDF's C declarations so they can be passed to
 * native calls: page direction, layout and mode, text rendering and alignment, line styles,
 * transitions, encoders and page numbering, plus structs for points, rectangles, dates, colors,
 * transformation matrices, dash patterns and text widths. Enum base types are set to uint or int
 * to match the native integer sizes. C# structs default to sequential layout, so field order here
 * must match the native struct order. Members ending in _EOF equal the count of the members before
 * them.
 */
using System;
using System.Windows.Forms;

using HPDF_HANDLE = System.UInt32;
using HPDF_STATUS = System.UInt32;
using System.Security;

namespace HPdf {
    /// <summary>
    /// Numbered from 0; HPDF_INFO_EOF is 8 and names no info field.
    /// </summary>
    public enum HPdfInfoType : uint {
        HPDF_INFO_CREATION_DATE,
        HPDF_INFO_MOD_DATE,
        HPDF_INFO_AUTHOR,
        HPDF_INFO_CREATOR,
        HPDF_INFO_PRODUCER,
        HPDF_INFO_TITLE,
        HPDF_INFO_SUBJECT,
        HPDF_INFO_KEYWORDS,
        HPDF_INFO_EOF
    };

    /// <summary>
    /// There is no zero member, so default(HPdfEncryptMode) is 0 and names neither mode.
    /// </summary>
    public enum HPdfEncryptMode : uint {
        HPDF_ENCRYPT_R2 = 2,
        HPDF_ENCRYPT_R3 = 3
    } ;



    public struct HPdfPoint {
        public float x;
        public float y;
    }

    /// <summary>
    /// Field order left, bottom, right, top is the layout that gets marshaled; reordering the
    /// fields changes which native value each one receives.
    /// </summary>
    public struct HPdfRect {
        public float left;
        public float bottom;
        public float right;
        public float top;
    }

    public struct HPdfDate {
        public int year;
        public int month;
        public int day;
        public int hour;
        public int minutes;
        public int seconds;
        public char ind;
        public int off_hour;
        public int off_minutes;
    }

    // 横書き/縦書き設定
    public enum HPdfWritingMode : uint {
        HPDF_WMODE_HORIZONTAL,                // 左から右へ文字を配置
        HPDF_WMODE_VERTICAL,                  // 上から下へ文字を配置
        /// <summary>
        /// Equals 2, one past the two real writing modes.
        /// </summary>
        HPDF_WMODE_EOF
    } ;

    /*--- page types ---------------------------------------------------------*/
    public enum HPdfPageDirection : uint {
        HPDF_PAGE_PORTRAIT,
        HPDF_PAGE_LANDSCAPE
    } ;

    /*--- page layout---------------------------------------------------------*/

    public enum  HPdfPageLayout : uint {
        HPDF_PAGE_LAYOUT_SINGLE,
        HPDF_PAGE_LAYOUT_ONE_COLUMN,
        HPDF_PAGE_LAYOUT_TWO_CLUMN_LEFT,
        HPDF_PAGE_LAYOUT_TWO_CLUMN_RIGHT,
        HPDF_PAGE_LAYOUT_EOF
    } ;

    /*--- page mode ----------------------------------------------------------*/
    public enum HPdfPageMode : uint {
        HPDF_PAGE_MODE_USE_NONE,
        HPDF_PAGE_MODE_USE_OUTLINE,
        HPDF_PAGE_MODE_USE_THUMBS,
        HPDF_PAGE_MODE_FULL_SCREEN,
        HPDF_PAGE_MODE_EOF
    } ;

    /*--- Trans Matrix ----------------------------------------------------------*/
    public struct HPdfTransMatrix {
        public float a;
        public float b;
        public float c;
        public float d;
        public float x;
        public float y;
    }

    /*--- text rendering mode ------------------------------------------------*/

    public enum HPdfTextRenderingMode : uint {
        /// <summary>
        /// Values 0 to 7 follow the PDF text rendering modes in order, from fill to clipping only;
        /// HPDF_RENDERING_MODE_EOF is 8.
        /// </summary>
        HPDF_FILL,
        HPDF_STROKE,
        HPDF_FILL_THEN_STROKE,
        HPDF_INVISIBLE,
        HPDF_FILL_CLIPPING,
        HPDF_STROKE_CLIPPING,
        HPDF_FILL_STROKE_CLIPPING,
        HPDF_CLIPPING,
        HPDF_RENDERING_MODE_EOF
    } ;

    /*--- text alignment ----------------------------------------------------*/

    public enum  HPdfTextAlignment {
        /// <summary>
        /// No base type is given, so this enum is int, unlike the uint enums around it.
        /// </summary>
        HPDF_TALIGN_LEFT,
        HPDF_TALIGN_RIGHT,
        HPDF_TALIGN_CENTER,
        HPDF_TALIGN_JUSTIFY
    } ;

    /*--- line cap style -----------------------------------------------------*/
    public enum HPdfLineCap : int {
        /// <summary>
        /// Butt, round and projecting-square caps are 0, 1 and 2, the PDF line cap values;
        /// HPDF_LINECAP_EOF is 3.
        /// </summary>
        HPDF_BUTT_END,
        HPDF_ROUND_END,
        HPDF_PROJECTING_SCUARE_END,
        HPDF_LINECAP_EOF
    } ;

    /*--- line join style ----------------------------------------------------*/
    public enum HPdfLineJoin : int {
        HPDF_MITER_JOIN,
        HPDF_ROUND_JOIN,
        HPDF_BEVEL_JOIN,
        HPDF_LINEJOIN_EOF
    } ;

    /*--- RGB-color ----------------------------------------------------------*/
    public struct HPdfRGBColor {
        /// <summary>
        /// PDF RGB components run from 0.0 to 1.0, so full red is r=1, g=0, b=0.
        /// </summary>
        public float r;
        public float g;
        public float b;
    }

    /*--- dash mode -----------------------------------------------------------*/
    public struct HPdfDashMode_Internal {
        /// <summary>
        /// Eight fixed fields give the struct a fixed size for marshaling; num_ptn says how many
        /// are used, e.g. 3 on and 2 off is ptn0=3, ptn1=2, num_ptn=2.
        /// </summary>
        public UInt16 ptn0;
        public UInt16 ptn1;
        public UInt16 ptn2;
        public UInt16 ptn3;
        public UInt16 ptn4;
        public UInt16 ptn5;
        public UInt16 ptn6;
        public UInt16 ptn7;
        public UInt32 num_ptn;
        public UInt32 phase;
    }

    /*--- page transition --------------------------------------------------*/


    public enum HPdfTransitionStyle : int {
        /// <summary>
        /// Numbered from 0 in this order, so HPDF_TS_REPLACE is 16 and HPDF_TS_EOF is 17.
        /// </summary>
        HPDF_TS_WIPE_RIGHT,
        HPDF_TS_WIPE_UP,
        HPDF_TS_WIPE_LEFT,
        HPDF_TS_WIPE_DOWN,
        HPDF_TS_BARN_DOORS_HORIZONTAL_OUT,
        HPDF_TS_BARN_DOORS_HORIZONTAL_IN,
        HPDF_TS_BARN_DOORS_VERTICAL_OUT,
        HPDF_TS_BARN_DOORS_VERTICAL_IN,
        HPDF_TS_BOX_OUT,
        HPDF_TS_BOX_IN,
        HPDF_TS_BLINDS_HORIZONTAL,
        HPDF_TS_BLINDS_VERTICAL,
        HPDF_TS_DISSOLVE,
        HPDF_TS_GLITTER_RIGHT,
        HPDF_TS_GLITTER_DOWN,
        HPDF_TS_GLITTER_TOP_LEFT_TO_BOTTOM_RIGHT,
        HPDF_TS_REPLACE,
        HPDF_TS_EOF
    } ;


    public enum HPdfEncoderType : uint {
        HPDF_ENCODER_TYPE_SINGLE_BYTE,
        HPDF_ENCODER_TYPE_DOUBLE_BYTE,
        HPDF_ENCODER_TYPE_UNINITIALIZED,
        HPDF_ENCODER_UNKNOWN
    } ;

    public enum HPdfPageNumStyle : uint {
        HPDF_PAGE_NUM_STYLE_DECIMAL,
        HPDF_PAGE_NUM_STYLE_UPPER_ROMAN,
        HPDF_PAGE_NUM_STYLE_LOWER_ROMAN,
        HPDF_PAGE_NUM_STYLE_UPPER_LETTERS,
        HPDF_PAGE_NUM_STYLE_LOWER_LETTERS,
        HPDF_PAGE_NUM_STYLE_EOF
    } ;

    /*--- text width --------------------------------------------------*/
    public struct HPdfTextWidth {
        /// <summary>
        /// Each member is an unsigned 32-bit count or width.
        /// </summary>
        public UInt32 numchars;
        public UInt32 numwords;
        public UInt32 width;
        public UInt32 numspace;
    }
}
