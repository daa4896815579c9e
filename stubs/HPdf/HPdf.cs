// Stand-in for the libharu C# binding (the program's HPdf wrapper classes, which are not in the
// repository): only the members Class_PrintPDF calls, each a P/Invoke into Debian's libharu
// (libhpdf-2.3.0.so), which does the work. Strings go as Shift_JIS bytes, handles as IntPtr; a
// non-zero status or a null handle throws, so a failed save is never reported as done.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace HPdf
{
    /// <summary>
    /// Wraps each native libharu handle in a small class, so that pages, fonts, outlines, images
    /// and destinations all come from an HPdfDoc and go back into native calls by their handle,
    /// with a null wrapper sent as a zero handle. The page-size enum holds only Letter, Legal, A3
    /// and A4, while libharu's HPDF_PageSizes goes on with A5, B4, B5, Executive and several US
    /// sizes, which are missing here.
    /// </summary>
    public enum HPdfPageSizes : uint
    {
        HPDF_PAGE_SIZE_LETTER = 0, HPDF_PAGE_SIZE_LEGAL, HPDF_PAGE_SIZE_A3, HPDF_PAGE_SIZE_A4,
    }

    internal static class HPdfNative
    {
        const string Lib = "libhpdf-2.3.0.so";
        [DllImport(Lib)] public static extern IntPtr HPDF_New(IntPtr error_fn, IntPtr user_data);
        [DllImport(Lib)] public static extern UIntPtr HPDF_UseJPEncodings(IntPtr doc);
        [DllImport(Lib)] public static extern UIntPtr HPDF_UseJPFonts(IntPtr doc);
        [DllImport(Lib)] public static extern UIntPtr HPDF_SetCompressionMode(IntPtr doc, uint mode);
        [DllImport(Lib)] public static extern UIntPtr HPDF_SetPageMode(IntPtr doc, HPdfPageMode mode);
        [DllImport(Lib)] public static extern IntPtr HPDF_CreateOutline(IntPtr doc, IntPtr parent, byte[] title, IntPtr encoder);
        [DllImport(Lib)] public static extern IntPtr HPDF_GetFont(IntPtr doc, byte[] name, byte[] encoding);
        [DllImport(Lib)] public static extern IntPtr HPDF_AddPage(IntPtr doc);
        [DllImport(Lib)] public static extern IntPtr HPDF_LoadPngImageFromFile(IntPtr doc, byte[] filename);
        [DllImport(Lib)] public static extern UIntPtr HPDF_SetPassword(IntPtr doc, byte[] owner, byte[] user);
        [DllImport(Lib)] public static extern UIntPtr HPDF_SetPermission(IntPtr doc, uint permission);
        [DllImport(Lib)] public static extern UIntPtr HPDF_SetEncryptionMode(IntPtr doc, HPdfEncryptMode mode, uint key_len);
        [DllImport(Lib)] public static extern UIntPtr HPDF_SaveToFile(IntPtr doc, byte[] filename);
        [DllImport(Lib)] public static extern void HPDF_Free(IntPtr doc);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Outline_SetOpened(IntPtr outline, int opened);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Outline_SetDestination(IntPtr outline, IntPtr dst);
        [DllImport(Lib)] public static extern IntPtr HPDF_Page_CreateDestination(IntPtr page);
        [DllImport(Lib)] public static extern float HPDF_Page_GetHeight(IntPtr page);
        [DllImport(Lib)] public static extern float HPDF_Page_GetWidth(IntPtr page);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_SetSize(IntPtr page, HPdfPageSizes size, HPdfPageDirection direction);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_BeginText(IntPtr page);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_EndText(IntPtr page);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_SetRGBFill(IntPtr page, float r, float g, float b);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_SetTextRenderingMode(IntPtr page, HPdfTextRenderingMode mode);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_SetFontAndSize(IntPtr page, IntPtr font, float size);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_TextOut(IntPtr page, float x, float y, byte[] text);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_DrawImage(IntPtr page, IntPtr image, float x, float y, float w, float h);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_SetLineWidth(IntPtr page, float width);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_MoveTo(IntPtr page, float x, float y);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_LineTo(IntPtr page, float x, float y);
        [DllImport(Lib)] public static extern UIntPtr HPDF_Page_Stroke(IntPtr page);
        [DllImport(Lib)] public static extern HPdfTextWidth HPDF_Font_TextWidth(IntPtr font, byte[] text, uint len);

        private static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");

        /// <summary>A NUL-terminated Shift_JIS string, or null for a null string.</summary>
        public static byte[] Str(string text)
        {
            if (text == null) return null;
            byte[] bytes = SJIS.GetBytes(text);
            Array.Resize(ref bytes, bytes.Length + 1);
            return bytes;
        }

        public static void Check(UIntPtr status, string function)
        {
            if (status != UIntPtr.Zero) throw new Exception(string.Format("{0} failed: 0x{1:X4}", function, (ulong)status));
        }

        public static IntPtr Check(IntPtr handle, string function)
        {
            if (handle == IntPtr.Zero) throw new Exception(function + " failed");
            return handle;
        }
    }

    public class HPdfHandle
    {
        internal IntPtr Handle;
        internal HPdfHandle(IntPtr handle) { Handle = handle; }
        internal static IntPtr Of(HPdfHandle obj) { return obj == null ? IntPtr.Zero : obj.Handle; }
    }

    public class HPdfEncoder : HPdfHandle { internal HPdfEncoder(IntPtr h) : base(h) { } }
    public class HPdfImage : HPdfHandle { internal HPdfImage(IntPtr h) : base(h) { } }
    public class HPdfDestination : HPdfHandle { internal HPdfDestination(IntPtr h) : base(h) { } }

    public class HPdfOutline : HPdfHandle
    {
        internal HPdfOutline(IntPtr h) : base(h) { }
        public void SetOpened(bool opened) { HPdfNative.Check(HPdfNative.HPDF_Outline_SetOpened(Handle, opened ? 1 : 0), "HPDF_Outline_SetOpened"); }
        public void SetDestination(HPdfDestination dst) { HPdfNative.Check(HPdfNative.HPDF_Outline_SetDestination(Handle, Of(dst)), "HPDF_Outline_SetDestination"); }
    }

    public class HPdfFont : HPdfHandle
    {
        internal HPdfFont(IntPtr h) : base(h) { }
        public HPdfTextWidth TextWidth(string text, uint len) { return HPdfNative.HPDF_Font_TextWidth(Handle, HPdfNative.Str(text), len); }
    }

    public class HPdfPage : HPdfHandle
    {
        internal HPdfPage(IntPtr h) : base(h) { }
        public float GetHeight() { return HPdfNative.HPDF_Page_GetHeight(Handle); }
        public float GetWidth() { return HPdfNative.HPDF_Page_GetWidth(Handle); }
        public void SetSize(HPdfPageSizes size, HPdfPageDirection direction) { HPdfNative.Check(HPdfNative.HPDF_Page_SetSize(Handle, size, direction), "HPDF_Page_SetSize"); }
        public void BeginText() { HPdfNative.Check(HPdfNative.HPDF_Page_BeginText(Handle), "HPDF_Page_BeginText"); }
        public void EndText() { HPdfNative.Check(HPdfNative.HPDF_Page_EndText(Handle), "HPDF_Page_EndText"); }
        public void SetRGBFill(float r, float g, float b) { HPdfNative.Check(HPdfNative.HPDF_Page_SetRGBFill(Handle, r, g, b), "HPDF_Page_SetRGBFill"); }
        public void SetTextRenderingMode(HPdfTextRenderingMode mode) { HPdfNative.Check(HPdfNative.HPDF_Page_SetTextRenderingMode(Handle, mode), "HPDF_Page_SetTextRenderingMode"); }
        public void SetFontAndSize(HPdfFont font, float size) { HPdfNative.Check(HPdfNative.HPDF_Page_SetFontAndSize(Handle, Of(font), size), "HPDF_Page_SetFontAndSize"); }
        public void TextOut(float x, float y, string text) { HPdfNative.Check(HPdfNative.HPDF_Page_TextOut(Handle, x, y, HPdfNative.Str(text)), "HPDF_Page_TextOut"); }
        public void DrawImage(HPdfImage image, float x, float y, float w, float h) { HPdfNative.Check(HPdfNative.HPDF_Page_DrawImage(Handle, Of(image), x, y, w, h), "HPDF_Page_DrawImage"); }
        public HPdfDestination CreateDestination() { return new HPdfDestination(HPdfNative.Check(HPdfNative.HPDF_Page_CreateDestination(Handle), "HPDF_Page_CreateDestination")); }
        public void SetLineWidth(float width) { HPdfNative.Check(HPdfNative.HPDF_Page_SetLineWidth(Handle, width), "HPDF_Page_SetLineWidth"); }
        public void MoveTo(float x, float y) { HPdfNative.Check(HPdfNative.HPDF_Page_MoveTo(Handle, x, y), "HPDF_Page_MoveTo"); }
        public void LineTo(float x, float y) { HPdfNative.Check(HPdfNative.HPDF_Page_LineTo(Handle, x, y), "HPDF_Page_LineTo"); }
        public void Stroke() { HPdfNative.Check(HPdfNative.HPDF_Page_Stroke(Handle), "HPDF_Page_Stroke"); }
    }

    public class HPdfDoc : HPdfHandle
    {
        public HPdfDoc() : base(HPdfNative.Check(HPdfNative.HPDF_New(IntPtr.Zero, IntPtr.Zero), "HPDF_New")) { }
        ~HPdfDoc() { HPdfNative.HPDF_Free(Handle); }
        public void UseJPEncodings() { HPdfNative.Check(HPdfNative.HPDF_UseJPEncodings(Handle), "HPDF_UseJPEncodings"); }
        public void UseJPFonts() { HPdfNative.Check(HPdfNative.HPDF_UseJPFonts(Handle), "HPDF_UseJPFonts"); }
        public void SetCompressionMode(uint mode) { HPdfNative.Check(HPdfNative.HPDF_SetCompressionMode(Handle, mode), "HPDF_SetCompressionMode"); }
        public void SetPageMode(HPdfPageMode mode) { HPdfNative.Check(HPdfNative.HPDF_SetPageMode(Handle, mode), "HPDF_SetPageMode"); }
        public HPdfOutline CreateOutline(HPdfOutline parent, string title, HPdfEncoder encoder)
        {
            return new HPdfOutline(HPdfNative.Check(HPdfNative.HPDF_CreateOutline(Handle, Of(parent), HPdfNative.Str(title), Of(encoder)), "HPDF_CreateOutline"));
        }
        public HPdfFont GetFont(string name, string encoding)
        {
            return new HPdfFont(HPdfNative.Check(HPdfNative.HPDF_GetFont(Handle, HPdfNative.Str(name), HPdfNative.Str(encoding)), "HPDF_GetFont"));
        }
        public HPdfPage AddPage() { return new HPdfPage(HPdfNative.Check(HPdfNative.HPDF_AddPage(Handle), "HPDF_AddPage")); }
        public HPdfImage LoadPngImageFromFile(string filename)
        {
            return new HPdfImage(HPdfNative.Check(HPdfNative.HPDF_LoadPngImageFromFile(Handle, HPdfNative.Str(filename)), "HPDF_LoadPngImageFromFile"));
        }
        public void SetPassword(string owner, string user) { HPdfNative.Check(HPdfNative.HPDF_SetPassword(Handle, HPdfNative.Str(owner), HPdfNative.Str(user)), "HPDF_SetPassword"); }
        public void SetPermission(uint permission) { HPdfNative.Check(HPdfNative.HPDF_SetPermission(Handle, permission), "HPDF_SetPermission"); }
        public void SetEncryptionMode(HPdfEncryptMode mode, uint key_len) { HPdfNative.Check(HPdfNative.HPDF_SetEncryptionMode(Handle, mode, key_len), "HPDF_SetEncryptionMode"); }
        public void SaveToFile(string filename) { HPdfNative.Check(HPdfNative.HPDF_SaveToFile(Handle, HPdfNative.Str(filename)), "HPDF_SaveToFile"); }
    }
}
