/*
 * Reads the text selected in whichever UI Automation element has keyboard focus, returning null
 * when it exposes no text pattern or the lookup throws.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Automation;
using System.Windows.Automation.Text;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.WpfUtils {
  public static class WindowUtilEx {
    [PublicAPI]
    public static string GetForegroundWindowSelectedText() {
      AutomationElement element;
      object          obj;
      try {
        element = AutomationElement.FocusedElement;
        if (element != null && element.TryGetCurrentPattern(TextPattern.Pattern, out obj)) {
          var    textPattern = (TextPattern) obj;
          var    selection   = new StringBuilder();
          foreach (var range in textPattern.GetSelection())
            selection.AppendLine(range.GetText(-1));
          var result = selection.ToString();
          return result;
        }
      }
      catch (Exception e) {
        // Thread aborts propagate; every other failure falls through to null.
        if (e is ThreadAbortException)
          throw;
      }

      return null;
    }
  }
}
