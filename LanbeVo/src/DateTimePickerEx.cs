using System;
using System.Threading;
using System.Windows.Forms;
 
 
namespace LanbeVo
{
    public class DateTimePickerEx : DateTimePicker
    {
        public void ShowCalendar()
        {
            new Thread(() =>
            {
                // Invoke runs Focus and SendKeys on the control's UI thread.
                Invoke((Action)(() =>
                    {
                        Focus();
                        // Focus must come first, because SendKeys delivers the keystroke to
                        // whichever control has focus. Not under Mono: its picker ignores Alt+Down,
                        // and its X11 keyboard code, translating the sent keys, at times ends the
                        // process (a SIGSEGV in Xutf8LookupString).
                        if (Type.GetType("Mono.Runtime") == null)
                            SendKeys.Send("%{down}");
                    }));
            }).Start();
        }
    }
}
