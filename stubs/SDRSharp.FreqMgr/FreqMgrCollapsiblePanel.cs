// Stand-in for the Frequency Manager plug-in's panel (outside code): only the event that the
// Scanner Metrics plug-in listens to, and a frequency box, a delay box and a toggle button so that
// a person can make activity. Pressed, a signal starts; released, it raises FrequencyActivity.

using System;
using System.Windows.Forms;

namespace SDRSharp.FreqMgr
{
    public class FreqMgrCollapsiblePanel : UserControl
    {
        private readonly TextBox _frequency = new TextBox { Text = "145500000", Top = 10, Left = 10 };
        private readonly NumericUpDown _delay = new NumericUpDown { Top = 40, Left = 10, Width = 60 };
        private readonly CheckBox _signal = new CheckBox
                                                {
                                                    Appearance = Appearance.Button,
                                                    Text = "Signal",
                                                    Top = 70,
                                                    Left = 10
                                                };
        private DateTime _activityStart;

        public event EventHandler<FrequencyActivityEventArgs> FrequencyActivity;

        public FreqMgrCollapsiblePanel()
        {
            Name = "FreqMgrCollapsiblePanel";
            Width = 150;
            Controls.AddRange(new Control[] { _frequency, _delay, _signal });
            _signal.CheckedChanged += SignalCheckedChanged;
        }

        private void SignalCheckedChanged(object sender, EventArgs e)
        {
            if (_signal.Checked)
            {
                _activityStart = DateTime.Now;
                return;
            }

            var handler = FrequencyActivity;
            if (handler != null)
            {
                handler(this, new FrequencyActivityEventArgs
                                  {
                                      ActivityStart = _activityStart,
                                      ActivityEnd = DateTime.Now,
                                      Frequency = _frequency.Text,
                                      Delay = int.Parse(_delay.Text)
                                  });
            }
        }

        public class FrequencyActivityEventArgs : EventArgs
        {
            public DateTime ActivityStart { get; set; }
            public DateTime ActivityEnd { get; set; }
            public string Frequency { get; set; }
            /// <summary>
            /// Seconds.
            /// </summary>
            public int Delay { get; set; }
        }
    }
}
