/*
 * Wraps a native multi-language handle. The constructor obtains it from a file path and then sets
 * the floating-point control word through _controlfp, and the other members expose the handle and
 * install path.
 */
using System;

namespace eNet.MultiLang
{
   public partial class CMultiLang
   {  public CMultiLang(String   filePath)
      {    handle   =  NativeMethods.NewMultiLangHandle(filePath);
	       NativeMethods._controlfp(0xFFFFFFFB,0x0008001F);
      }
      public String getInstallPath()
      {
         return NativeMethods.GetInstallPath();
      
      }
      public int getHandle()
      {
        return handle;
      
      }
      private int handle;

      public void Dispose()
      {
      	System.GC.SuppressFinalize(this);
      	this.Finalize();
      }
   }
}
