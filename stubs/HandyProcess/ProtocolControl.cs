// Stand-in for the maker's device library: the editor panel for one device's connection settings, built on Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace HandyProcess
{
    /// <summary>
    /// A titled group with: 启用 (only when <see cref="OptionalMode"/>), 串口/网口 choice, the serial editors
    /// (port, baud rate) or the network editors (IP, port), and a 保存 button that raises
    /// <see cref="SaveDataEvent"/> with a new model built from the editors.
    /// <see cref="ShowMode"/>: 0 = both choices, 1 = serial only, 2 = network only.
    /// </summary>
    public class ProtocolControl : UserControl
    {
        private static readonly int[] CommonBaudRates = { 1200, 2400, 4800, 9600, 14400, 19200, 38400, 57600, 115200 };

        private readonly GroupBox group;
        private readonly CheckBox checkEnable;
        private readonly RadioButton radioSerial;
        private readonly RadioButton radioTcp;
        private readonly Button buttonSave;
        private readonly Label labelCom;
        private readonly ComboBox comboCom;
        private readonly Label labelBaud;
        private readonly ComboBox comboBaud;
        private readonly Label labelIp;
        private readonly TextBox textIp;
        private readonly Label labelPort;
        private readonly NumericUpDown numericPort;

        private ProtocolModel model = ProtocolModel.GetPresets();
        private bool optionalMode;
        private int showMode;

        public delegate void SaveDataEventHandler(ProtocolModel model);

        public event SaveDataEventHandler SaveDataEvent;

        public ProtocolControl()
        {
            SuspendLayout();
            group = new GroupBox { Dock = DockStyle.Fill, Text = "通讯设置" };
            checkEnable = new CheckBox { Text = "启用", AutoSize = false, Visible = false, Checked = true };
            radioSerial = new RadioButton { Text = "串口", AutoSize = false };
            radioTcp = new RadioButton { Text = "网口", AutoSize = false, Checked = true };
            buttonSave = new Button { Text = "保存", UseVisualStyleBackColor = true };
            labelCom = new Label { Text = "端口", TextAlign = ContentAlignment.MiddleLeft };
            comboCom = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
            labelBaud = new Label { Text = "波特率", TextAlign = ContentAlignment.MiddleLeft };
            comboBaud = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            labelIp = new Label { Text = "IP地址", TextAlign = ContentAlignment.MiddleLeft };
            textIp = new TextBox();
            labelPort = new Label { Text = "端口", TextAlign = ContentAlignment.MiddleLeft };
            numericPort = new NumericUpDown { Minimum = 1, Maximum = 65535, Value = 9100 };

            group.Controls.AddRange(new Control[]
            {
                checkEnable, radioSerial, radioTcp, labelCom, comboCom, labelBaud, comboBaud,
                labelIp, textIp, labelPort, numericPort, buttonSave
            });
            Controls.Add(group);

            radioSerial.CheckedChanged += (s, e) => UpdateEditors();
            radioTcp.CheckedChanged += (s, e) => UpdateEditors();
            checkEnable.CheckedChanged += (s, e) => UpdateEditors();
            buttonSave.Click += ButtonSave_Click;

            Size = new Size(600, 220);
            ResumeLayout(false);
            LoadData(model);
        }

        /// <summary>The group title.</summary>
        public string ControlName
        {
            get { return group.Text; }
            set { group.Text = value ?? ""; }
        }

        /// <summary>Shows the 启用 checkbox.</summary>
        public bool OptionalMode
        {
            get { return optionalMode; }
            set
            {
                optionalMode = value;
                checkEnable.Visible = value;
                UpdateEditors();
            }
        }

        /// <summary>0 = serial and network, 1 = serial only, 2 = network only.</summary>
        public int ShowMode
        {
            get { return showMode; }
            set
            {
                showMode = value;
                if (value == 1)
                {
                    radioSerial.Checked = true;
                }
                else if (value == 2)
                {
                    radioTcp.Checked = true;
                }
                UpdateEditors();
            }
        }

        /// <summary>Fills the editors from a copy of the model (the presets when null).</summary>
        public void LoadData(ProtocolModel source)
        {
            model = (source ?? ProtocolModel.GetPresets()).Copy();

            checkEnable.Checked = model.Enable;
            if (model.Type == ProtocolType.Serial)
            {
                radioSerial.Checked = true;
            }
            else
            {
                radioTcp.Checked = true;
            }

            comboCom.Items.Clear();
            var ports = new List<string>();
            try
            {
                ports.AddRange(SerialPort.GetPortNames());
            }
            catch
            {
            }
            for (int i = 1; i <= 8; i++)
            {
                ports.Add("COM" + i);
            }
            if (!string.IsNullOrEmpty(model.ComPort))
            {
                ports.Insert(0, model.ComPort);
            }
            foreach (var p in ports)
            {
                if (!comboCom.Items.Contains(p))
                {
                    comboCom.Items.Add(p);
                }
            }
            comboCom.Text = model.ComPort ?? "";

            comboBaud.Items.Clear();
            var rates = new List<int>(CommonBaudRates);
            if (model.Baudrate > 0 && !rates.Contains(model.Baudrate))
            {
                rates.Add(model.Baudrate);
                rates.Sort();
            }
            foreach (var r in rates)
            {
                comboBaud.Items.Add(r.ToString(CultureInfo.InvariantCulture));
            }
            comboBaud.SelectedIndex = rates.IndexOf(model.Baudrate > 0 ? model.Baudrate : 9600);

            textIp.Text = model.IPAdress ?? "";
            numericPort.Value = Math.Max(numericPort.Minimum, Math.Min(numericPort.Maximum, model.IPPort));
            UpdateEditors();
        }

        private ProtocolModel BuildModel()
        {
            int baud;
            if (!int.TryParse(comboBaud.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out baud))
            {
                baud = model.Baudrate;
            }
            return new ProtocolModel
            {
                Enable = optionalMode ? checkEnable.Checked : model.Enable,
                Type = radioSerial.Checked ? ProtocolType.Serial : ProtocolType.Tcp,
                ComPort = comboCom.Text.Trim(),
                Baudrate = baud,
                IPAdress = textIp.Text.Trim(),
                IPPort = (int)numericPort.Value
            };
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            var result = BuildModel();
            if (result.Type == ProtocolType.Serial && result.ComPort.Length == 0)
            {
                MessageBox.Show(this, "请输入串口号!", ControlName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (result.Type == ProtocolType.Tcp && result.IPAdress.Length == 0)
            {
                MessageBox.Show(this, "请输入IP地址!", ControlName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            model = result.Copy();
            var handler = SaveDataEvent;
            if (handler != null)
            {
                handler(result);
            }
        }

        private void UpdateEditors()
        {
            radioSerial.Visible = showMode != 2;
            radioTcp.Visible = showMode != 1;
            bool serial = radioSerial.Checked;
            labelCom.Visible = comboCom.Visible = labelBaud.Visible = comboBaud.Visible = serial;
            labelIp.Visible = textIp.Visible = labelPort.Visible = numericPort.Visible = !serial;
            PerformLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (group == null)
            {
                return;
            }
            Rectangle area = group.DisplayRectangle;
            int rowHeight = Math.Max(textIp.PreferredHeight, Font.Height + 8);
            int gap = Math.Max(4, Font.Height / 3);
            int top1 = area.Top + 2;
            int top2 = top1 + rowHeight + gap;
            int x = area.Left + gap;

            // Row 1: enable, serial/network choice.
            if (checkEnable.Visible)
            {
                x = Place(checkEnable, x, top1, TextWidth(checkEnable.Text) + 28, rowHeight, gap);
            }
            if (radioSerial.Visible)
            {
                x = Place(radioSerial, x, top1, TextWidth(radioSerial.Text) + 28, rowHeight, gap);
            }
            if (radioTcp.Visible)
            {
                Place(radioTcp, x, top1, TextWidth(radioTcp.Text) + 28, rowHeight, gap);
            }
            // The save button sits at the right, centred on both rows; it is made tall enough for its
            // text (a button whose text does not fit draws no text at all).
            Size saveText = TextRenderer.MeasureText(buttonSave.Text, Font);
            int saveWidth = saveText.Width + 30;
            int saveHeight = Math.Max(rowHeight, saveText.Height + 10);
            int saveTop = Math.Max(area.Top, (top1 + top2 + rowHeight - saveHeight) / 2);
            buttonSave.SetBounds(Math.Max(area.Left, area.Right - gap - saveWidth), saveTop, saveWidth, saveHeight);

            // Row 2: the editors of the chosen link type.
            x = area.Left + gap;
            int editorWidth = Math.Max(80, TextWidth("115200") + 40);
            if (radioSerial.Checked)
            {
                x = Place(labelCom, x, top2, TextWidth(labelCom.Text) + 6, rowHeight, 2);
                x = Place(comboCom, x, top2, Math.Max(editorWidth, TextWidth("/dev/ttyUSB0") + 30), rowHeight, gap * 2);
                x = Place(labelBaud, x, top2, TextWidth(labelBaud.Text) + 6, rowHeight, 2);
                Place(comboBaud, x, top2, editorWidth, rowHeight, gap);
            }
            else
            {
                x = Place(labelIp, x, top2, TextWidth(labelIp.Text) + 6, rowHeight, 2);
                x = Place(textIp, x, top2, TextWidth("255.255.255.255") + 20, rowHeight, gap * 2);
                x = Place(labelPort, x, top2, TextWidth(labelPort.Text) + 6, rowHeight, 2);
                Place(numericPort, x, top2, editorWidth, rowHeight, gap);
            }
        }

        private static int Place(Control control, int x, int y, int width, int height, int gapAfter)
        {
            control.SetBounds(x, y, width, height);
            return x + width + gapAfter;
        }

        private int TextWidth(string text)
        {
            return TextRenderer.MeasureText(text ?? "", Font).Width;
        }
    }
}
