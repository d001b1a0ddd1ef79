/*
 * Turns a file path into small and large bitmaps of the icon the Windows shell shows for it, and
 * caches the pair per path. GetApplicationIcon checks the cache and, on a miss, calls GetBitmap
 * twice. Each GetBitmap call gets an icon handle from SHGetFileInfo through GetIcon, draws it into
 * a Bitmap and releases the handle. A failure is traced and leaves a null bitmap, and that result
 * is cached too, so the path is not tried again.
 */
using System;

using System.Collections.Generic;




using System.Runtime.InteropServices;

using System.Diagnostics;



using System.Drawing;



namespace ProxyUI {
   internal struct ApplicationIcon {

      private Bitmap smallIcon;

      public Bitmap SmallIcon {

         get { return smallIcon; }

         set { smallIcon = value; }

      }

      private Bitmap largeIcon;

      public Bitmap LargeIcon {

         get { return largeIcon; }

         set { largeIcon = value; }

      }



   }



   internal static class IconExtractor
   {
      private enum IconSize { Small = 0, Large = 1 }
      /// <summary>
      /// Laid out as the native structure; the fixed-length string buffers make Marshal.SizeOf
      /// report the size the shell expects in cbSizeFileInfo.
      /// </summary>
      public struct SHFILEINFO
      {
         public IntPtr hIcon;
         public IntPtr iIcon;
         public uint dwAttributes;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
         public string szDisplayName;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
         public string szTypeName;
      };
      private static class Win32
      {
         public const uint SHGFI_ICON = 0x100;
         public const uint SHGFI_LARGEICON = 0x0;  // 'Large icon
         public const uint SHGFI_SMALLICON = 0x1;  // 'Small icon
         public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;

         [DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", CharSet = CharSet.Unicode)]
         public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

         [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
         public static extern bool DestroyIcon(IntPtr hIcon);

      }
      /// <summary>
      /// With SHGFI_USEFILEATTRIBUTES the shell does not open the path and picks the icon from the
      /// name and the zero attributes passed, so the file need not exist.
      /// </summary>
      private static Icon GetIcon(string file, IconSize size) {
         SHFILEINFO shinfo = new SHFILEINFO();
         Win32.SHGetFileInfo(file, 0,
                ref shinfo, (uint)Marshal.SizeOf(shinfo),
                Win32.SHGFI_ICON | Win32.SHGFI_USEFILEATTRIBUTES | (size == IconSize.Small ? Win32.SHGFI_SMALLICON : Win32.SHGFI_LARGEICON));

         Icon icon = Icon.FromHandle(shinfo.hIcon);
         return icon;
      }

      private static Bitmap GetBitmap(string file, IconSize size) {
         try {
            Icon icon = GetIcon(file, size);
            if (icon == null) return null;
            Bitmap bitmap = icon.ToBitmap();
            // Icon.FromHandle does not own the shell's handle, so it is freed here once the bitmap
            // has been drawn from it.
            Win32.DestroyIcon(icon.Handle);
            return bitmap;
         } catch (Exception e) {
            Trace.WriteLine("Can't get icon from application '"+file+"' :"+e.Message);
         }
         return null;
      }

      /// <summary>
      /// Keys compare case-sensitively, so the same path in another letter case is fetched again.
      /// Callers get a copy of the struct, but its bitmaps are the same objects the cache holds.
      /// </summary>
      private static Dictionary<string, ApplicationIcon> iconCache = new Dictionary<string, ApplicationIcon>();

      public static ApplicationIcon GetApplicationIcon(string file) {
         ApplicationIcon list;
         if (!iconCache.TryGetValue(file, out list)) {
            list.SmallIcon = GetBitmap(file, IconSize.Small);
            list.LargeIcon = GetBitmap(file, IconSize.Large);
            iconCache.Add(file, list);
         }
         return list;
      }

   }





}
