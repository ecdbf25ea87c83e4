using System;
using System.IO;

namespace eNet.MultiLang
{
   public partial class CMultiLang : IDisposable
   {
      /// <summary>
      /// Opens Lang/English.lng in the install folder.
      /// </summary>
      public CMultiLang() : this(Path.Combine(NativeMethods.GetInstallPath(), "Lang", "English.lng"))
      {
      }

      public String getText(String tag)
      {
         return NativeMethods.GetMultiLangText(handle, tag);
      }

      /// <summary>
      /// Releases the language table.
      /// </summary>
      public void Finalize()
      {
         NativeMethods.FreeMultiLangHandle(handle);
      }
   }
}
