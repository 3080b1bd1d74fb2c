/*
 * Shows a date setting as a link label whose text and tooltip both come from the settings'
 * ToString. Clicking the label opens DateTimeDialog with the content and the current settings.
 * Only an OK result replaces Settings and refreshes the text and tooltip. The label is built once,
 * on the first read of Control, and Dispose releases the tooltip.
 */
using System;
using System.Windows.Forms;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    public class DynamicDateValue : InputValue, IDisposable
    {
        public DynamicDateSettings Settings { get; private set; }

        private readonly TorviviaContent _content;
        private Control _control;
        private readonly ToolTip _toolTip;

        public DynamicDateValue(TorviviaContent content, DynamicDateSettings settings = null)
        {
            Settings = settings;
            _content = content;
            _toolTip = new ToolTip();
        }

        public override Control Control
        {
            get
            {
                // Settings is read here through ToString, so a value must have been supplied
                // before Control is first read, since the constructor's default leaves it null.
                if (_control == null)
                {
                    var label = new TorviviaLinkLabel
                    {
                        AutoSize = true,
                        Margin = DefaultMargin,
                        Text = Settings.ToString()
                    };

                    _toolTip.SetToolTip(label, Settings.ToString());

                    label.Click += (object sender, EventArgs args) =>
                    {
                        var dlg = new DateTimeDialog(_content, Settings);
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            Settings = dlg.DateSettings;
                            label.Text = Settings.ToString();
                            _toolTip.SetToolTip(label, label.Text);
                        }
                    };
                    _control = label;
                }
                return _control;
            }
        }


        #region IDisposable Members

        /// <summary>
        /// Only the tooltip is released here, not the label.
        /// </summary>
        public void Dispose()
        {
            _toolTip.Dispose();
        }

        #endregion
    }
}
