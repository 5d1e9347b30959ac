/*
 * Reads an enhanced metafile from the Windows clipboard and returns it as a Metafile, or null when
 * the clipboard cannot be opened or holds no enhanced metafile. GetEnhMetafileOnClipboard opens
 * the clipboard, checks for the format, copies the handle and closes the clipboard in a finally
 * block, so the clipboard is released even if building the Metafile throws.
 */
namespace pelveRio
{
    using System;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    internal class oggMetafile
    {
        private const int CF_ENHMETAFILE = 14;
        
        /// <summary>
        /// The private constructor prevents instances; only the static method is used.
        /// </summary>
        private oggMetafile() 
        {
        }

        [DllImport("user32.dll", EntryPoint="OpenClipboard")]
        private static extern bool OpenClipboard(IntPtr hWndNewOwner);
        
        [DllImport("user32.dll", EntryPoint="IsClipboardFormatAvailable")]
        private static extern int IsClipboardFormatAvailable(int wFormat);
        
        [DllImport("user32.dll", EntryPoint="GetClipboardData")]
        private static extern IntPtr GetClipboardData(int wFormat);
        
        [DllImport("user32.dll", EntryPoint="CloseClipboard")]
        private static extern int CloseClipboard();
        
        [DllImport("gdi32.dll", EntryPoint="CopyEnhMetaFile")]
        private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);
        
        public static Metafile GetEnhMetafileOnClipboard(IntPtr hWnd)
        {
            Metafile metafile = null;
            if (oggMetafile.OpenClipboard(hWnd))
            {
                try
                {
                    if (oggMetafile.IsClipboardFormatAvailable(CF_ENHMETAFILE) != 0)
                    {
                        IntPtr hemf = oggMetafile.GetClipboardData(CF_ENHMETAFILE);
                        // クリップボードのハンドルは閉じると使えないので、複製を持つ
                        metafile = new Metafile(oggMetafile.CopyEnhMetaFile(hemf, IntPtr.Zero), true);
                    }
                }
                finally
                {
                    oggMetafile.CloseClipboard();
                }
            }
            return metafile;
        }

    }
}
