/*
 * Looks up localized strings in the resources of the assembly that defines Control, using
 * Control's namespace as the resource base name, and holds the resource keys that the attributes
 * use.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace ZALVITRO.FormsUtilities {
  internal static class FormsResources {
    internal static string GetResourceString(string value) {
      // Calls are serialized by the shared lock, and each one builds its own ResourceManager and
      // releases it in finally; any exception or missing key yields null.
      lock (Sync) {
        string     retVal   = null;
        ResourceManager rm = null;

        try {
          string resNamespace = ControlType.Namespace;
          if (resNamespace != null) {
            rm = new ResourceManager(resNamespace, ControlType.Assembly);
            retVal = rm.GetString(value);
          }

          return retVal;
        } catch {
          return null;
        } finally {
          if (rm != null) { rm.ReleaseAllResources(); }
        }
      }
    }

    static FormsResources() {
      Sync = new object();
      ControlType = typeof(Control);
    }

    internal static class Category {
      public const string PropertyChanged = "CatPropertyChanged";
    }

    internal static class Description {
      public const string ControlPadding         = "ControlPaddingDescr";
      public const string CheckBoxCheckedChanged = "CheckBoxOnCheckedChangedDescr";
    }

    private static readonly object  Sync;
    private static readonly Type   ControlType;
  }
}
