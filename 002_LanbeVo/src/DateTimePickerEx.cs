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
                        // whichever control has focus.
                        SendKeys.Send("%{down}");
                    }));
            }).Start();
        }
    }
}
