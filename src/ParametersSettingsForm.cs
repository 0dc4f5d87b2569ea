/*
 * A settings window that shows the values in Program.Parameter and writes each edit straight back
 * into that shared object. The constructor fills the controls after InitializeComponent has
 * attached their handlers. The collector and PLC protocol controls replace whole protocol models
 * and flag a restart. The parameter-group tab keeps HardwareList and the combo box aligned by
 * index and rebuilds a grid of PLC and SBC rows for the selected group. AcceptTask later finds the
 * edited model entry again from the row key "PLC-n" or "SBC-n", using the group index kept in
 * paraIndex.
 */
using DSkin.Controls;
using HandyModule;
using HandyProcess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MidaRel
{
    public class ParametersSettingsForm : BaseForm
    {
        /// <summary>
        /// Index of the selected parameter group in both HardwareList and the combo box, which hold
        /// the same items in the same order. -1 means no group is selected, and grid edits are then
        /// not written back.
        /// </summary>
        private int paraIndex = -1;
        /// <summary>
        /// Every control change is written straight into Program.Parameter as it happens, so
        /// closing the window keeps all edits and there is no cancel path.
        /// </summary>
        public ParametersSettingsForm()
        {
            // The change handlers are attached inside InitializeComponent. The assignments below
            // therefore fire them, and they write the loaded values back unchanged.
            InitializeComponent();
            this.Icon = Program.Icon;
            dSkTextBoxCompanyCode.Text = Program.Parameter.CompanyCode;
            dSkTextBoxFactoryCode.Text = Program.Parameter.FactoryCode;
            dSkTextBoxShopCode.Text = Program.Parameter.ShopCode;
            dSkTextBoxLineCode.Text = Program.Parameter.LineCode;

            dSkCheckBoxLv1CheckEnable.Checked = Program.Parameter.Lv1CheckEnable;
            // ToString on the stored char gives a one-character string, so the split-character
            // handler stores the same value without trimming.
            dSkTextBoxLv1SplitChar.Text = Program.Parameter.Lv1SplitChar.ToString();
            dSkTextBoxLv1ReplaceURL.Text = Program.Parameter.Lv1ReplaceURL;
            dSkNudLv1CodeLength.Value = Program.Parameter.Lv1CodeLength;

            dSkCheckBoxLv2CheckEnable.Checked = Program.Parameter.Lv2CheckEnable;
            dSkTextBoxLv2SplitChar.Text = Program.Parameter.Lv2SplitChar.ToString();
            dSkTextBoxLv2ReplaceURL.Text = Program.Parameter.Lv2ReplaceURL;
            dSkNudLv2CodeLength.Value = Program.Parameter.Lv2CodeLength;

            // Each protocol control gets its stored model here, and any later save comes back
            // through its SaveDataEvent handler below.
            pcSBC.LoadData(Program.Parameter.PmSBC);
            pcPLC.LoadData(Program.Parameter.PmPLC);

            // The items are the HardwareModel objects themselves, so the selection handler can
            // cast SelectedItem back to HardwareModel.
            dSkComboBoxHardware.Items.AddRange(Program.Parameter.HardwareList.ToArray());//绑定参数下拉表
            // The group is matched by Data, which is what SelectedData stores. If none matches,
            // index -1 leaves the combo box with nothing selected.
            dSkComboBoxHardware.SelectedIndex = Program.Parameter.HardwareList.FindIndex(i => i.Data.Equals(Program.Parameter.SelectedData));//默认选择哪一个
        }
        private void ParametersSettingsForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                // The owner's colour is reused with alpha forced to 255, so this form is painted
                // opaque.
                this.BackColor = Color.FromArgb(255, Owner.BackColor);
                // Image is a reference type, so this form and its owner share the same background
                // image object.
                this.BackgroundImage = Owner.BackgroundImage;
            }
        }
        #region 基础配置区域
        /// <summary>
        /// The four line-information handlers store the text exactly as typed, including an empty
        /// string, with no trimming or checks.
        /// </summary>
        private void DSkTextBoxCompanyCode_TextChanged(object sender, EventArgs e)
        {
            Program.Parameter.CompanyCode = dSkTextBoxCompanyCode.Text;
        }

        private void DSkTextBoxFactoryCode_TextChanged(object sender, EventArgs e)
        {
            Program.Parameter.FactoryCode = dSkTextBoxFactoryCode.Text;
        }

        private void DSkTextBoxShopCode_TextChanged(object sender, EventArgs e)
        {
            Program.Parameter.ShopCode = dSkTextBoxShopCode.Text;
        }

        private void DSkTextBoxLineCode_TextChanged(object sender, EventArgs e)
        {
            Program.Parameter.LineCode = dSkTextBoxLineCode.Text;
        }

        private void DSkCheckBoxLv1CheckEnable_CheckedChanged(object sender, EventArgs e)
        {
            Program.Parameter.Lv1CheckEnable = dSkCheckBoxLv1CheckEnable.Checked;
        }

        private void DSkNudLv1CodeLength_ValueChanged(object sender, EventArgs e)
        {
            // The numeric box allows 0 to 1000, so the decimal always fits in an int.
            Program.Parameter.Lv1CodeLength = Convert.ToInt32(dSkNudLv1CodeLength.Value);
        }

        private void DSkTextBoxLv1SplitChar_TextChanged(object sender, EventArgs e)
        {
            // Setting Text here raises TextChanged again. The second pass sees one character and
            // only stores it.
            if (dSkTextBoxLv1SplitChar.Text.Length > 1)//只能一个字符
            {
                dSkTextBoxLv1SplitChar.Text = dSkTextBoxLv1SplitChar.Text.Substring(0, 1);
            }
            // When the box is cleared, the previous split character is kept.
            if (dSkTextBoxLv1SplitChar.Text.Length > 0)
            {
                Program.Parameter.Lv1SplitChar = Convert.ToChar(dSkTextBoxLv1SplitChar.Text);
            }
        }

        /// <summary>
        /// The URL prefix is stored as typed, with no format check.
        /// </summary>
        private void DSkTextBoxLv1ReplaceURL_TextChanged(object sender, EventArgs e)
        {
            Program.Parameter.Lv1ReplaceURL = dSkTextBoxLv1ReplaceURL.Text;
        }

        private void DSkCheckBoxLv2CheckEnable_CheckedChanged(object sender, EventArgs e)
        {
            Program.Parameter.Lv2CheckEnable = dSkCheckBoxLv2CheckEnable.Checked;
        }

        /// <summary>
        /// The Lv2 box also has a maximum of 1000, so the conversion cannot overflow.
        /// </summary>
        private void DSkNudLv2CodeLength_ValueChanged(object sender, EventArgs e)
        {
            Program.Parameter.Lv2CodeLength = Convert.ToInt32(dSkNudLv2CodeLength.Value);
        }

        /// <summary>
        /// Works like the level-one handler: cutting the text to one character raises TextChanged
        /// again, and an empty box keeps the previous split character.
        /// </summary>
        private void DSkTextBoxLv2SplitChar_TextChanged(object sender, EventArgs e)
        {
            if (dSkTextBoxLv2SplitChar.Text.Length > 1)
            {
                dSkTextBoxLv2SplitChar.Text = dSkTextBoxLv2SplitChar.Text.Substring(0, 1);
            }
            if (dSkTextBoxLv2SplitChar.Text.Length > 0)
            {
                Program.Parameter.Lv2SplitChar = Convert.ToChar(dSkTextBoxLv2SplitChar.Text);
            }
        }

        private void DSkTextBoxLv2ReplaceURL_TextChanged(object sender, EventArgs e)
        {
            Program.Parameter.Lv2ReplaceURL = dSkTextBoxLv2ReplaceURL.Text;
        }
        #endregion

        /// <summary>
        /// The model passed by the collector control replaces PmSBC as a whole object rather than
        /// being merged field by field.
        /// </summary>
        private void PcSBC_SaveDataEvent(ProtocolModel obj)
        {
            Program.Parameter.PmSBC = obj;

            // Collector connection settings take effect only after the application restarts, so a
            // restart is flagged.
            Program.Parameter.ReStartEnable = true;//需要重启应用程序
        }

        private void PcPLC_SaveDataEvent(ProtocolModel obj)
        {
            Program.Parameter.PmPLC = obj;
            // Like the collector, PLC connection settings take effect only after a restart.
            Program.Parameter.ReStartEnable = true;//需要重启应用程序
        }

        #region 参数表+集控功能区域

        /// <summary>
        /// paraIndex is updated before the null check, so a cleared selection sets it to -1. The
        /// grid is not cleared in that case and keeps the previous group's rows.
        /// </summary>
        private void DSkComboBoxHardware_SelectedIndexChanged(object sender, EventArgs e)
        {
            paraIndex = dSkComboBoxHardware.SelectedIndex;

            if (dSkComboBoxHardware.SelectedItem != null)
            {
                // The index addresses HardwareList directly, which relies on the combo box and the
                // list sharing order. Clearing or removing the selected item leaves no selection.
                Program.Parameter.SelectedData = Program.Parameter.HardwareList[dSkComboBoxHardware.SelectedIndex].Data;
                // The cast relies on the items having been added as HardwareModel objects, both in
                // the constructor and in AddHardwarePara.
                HardwareModel selectedItem = (HardwareModel)dSkComboBoxHardware.SelectedItem;
                // The grid is rebuilt from scratch on every selection. The "group" column must
                // stay first, because AcceptTask reads Cells[0] to locate the edited parameter.
                dSkGridListHardware.Columns.Clear();
                dSkGridListHardware.Columns.Add(new DSkinGridListColumn()
                {
                    Name = "序列",
                    DataPropertyName = "group",
                    Width = 100,
                });
                dSkGridListHardware.Columns.Add(new DSkinGridListColumn()
                {
                    Name = "名称",
                    DataPropertyName = "name",
                    Width = 200,
                });
                dSkGridListHardware.Columns.Add(new DSkinGridListColumn()
                {
                    Name = "地址",
                    DataPropertyName = "address",
                    Width = 100,
                });
                dSkGridListHardware.Columns.Add(new DSkinGridListColumn()
                {
                    Name = "参数值",
                    DataPropertyName = "value",
                    ItemType = ControlType.NumericUpDown,
                    Width = 100,
                });
                dSkGridListHardware.Columns.Add(new DSkinGridListColumn()
                {
                    Name = "描述",
                    DataPropertyName = "description",
                    Width = 200,
                });
                // PLC rows are added before SBC rows, so the grid lists all PLC parameters first.
                List<object> list = new List<object>();
                if (selectedItem.PLCParameters.Count > 0)
                {
                    for (int i = 0; i < selectedItem.PLCParameters.Count; i++)
                    {
                        // Parameters without an Id get a 1-based Id from their position, so every
                        // row has a key. For example, the third PLC entry gets "3", and its row
                        // key is "PLC-3". The Id is stored on the model, so it persists.
                        if (selectedItem.PLCParameters[i].Id == null)
                        {
                            selectedItem.PLCParameters[i].Id = (i + 1).ToString();
                        }
                        // The PLC address is shown as stored, and the description is prefixed with
                        // the description of the address type, joined by "-".
                        list.Add(new
                        {
                            group = "PLC" + "-" + selectedItem.PLCParameters[i].Id,
                            name = selectedItem.PLCParameters[i].Name,
                            address = selectedItem.PLCParameters[i].Address,
                            value = selectedItem.PLCParameters[i].Value,
                            description = selectedItem.PLCParameters[i].AddrType.GetDescription() + "-" + selectedItem.PLCParameters[i].Description
                        });
                    }
                }
                if (selectedItem.SCMParameters.Count > 0)
                {
                    for (int i = 0; i < selectedItem.SCMParameters.Count; i++)
                    {
                        if (selectedItem.SCMParameters[i].Id == null)
                        {
                            // SBC Ids are numbered from their own position, so "PLC-1" and "SBC-1"
                            // can both exist. The prefix is what tells them apart.
                            selectedItem.SCMParameters[i].Id = (i + 1).ToString();
                        }
                        // The SBC address is shown in upper-case hexadecimal, so an address of 255
                        // appears as "FF".
                        list.Add(new
                        {
                            group = "SBC" + "-" + selectedItem.SCMParameters[i].Id,
                            name = selectedItem.SCMParameters[i].Name,
                            address = selectedItem.SCMParameters[i].Address.ToString("X"),
                            value = selectedItem.SCMParameters[i].Value,
                            description = selectedItem.SCMParameters[i].Description
                        });
                    }
                }
                // The rows are anonymous copies, so editing a cell does not change the model.
                // AcceptTask copies the value back.
                dSkGridListHardware.DataSource = list;//绑定数据
            }
        }

        /// <summary>
        /// Only the "EndEdit" task is handled, and e.Source.Text is the text left in the edited
        /// cell. Every other task name is ignored.
        /// </summary>
        private void DSkGridListHardware_AcceptTask(object sender, DSkin.DirectUI.AcceptTaskEventArgs e)
        {
            if (e.TaskName == "EndEdit")
            {
                // Only whole-number values are accepted. Anything else shows a message and leaves
                // the stored value as it was.
                if (int.TryParse(e.Source.Text, out int value))
                {
                    // Cells[0] is the "group" column built in
                    // DSkComboBoxHardware_SelectedIndexChanged, which holds a value such as
                    // "SBC-2".
                    string[] outGroup = dSkGridListHardware.SelectedItem.Cells[0].Value.ToString().Split('-');
                    // The key must contain a dash and a group must be selected. Otherwise the
                    // value is not stored and the key message below is shown.
                    if (outGroup.Length > 1 && paraIndex != -1)
                    {
                        switch (outGroup[0])
                        {
                            // "SBC" rows come from SCMParameters and "PLC" rows from
                            // PLCParameters, matching the prefixes used when the grid was filled.
                            case "SBC"://扫码枪参数表
                                // The value is written into the model of the group at paraIndex,
                                // which is the group whose rows the grid was built from.
                                Program.Parameter.HardwareList[paraIndex].SCMParameters.Find(x => x.Id == outGroup[1]).Value = value;
                                break;
                            case "PLC"://三菱PLC参数表
                                Program.Parameter.HardwareList[paraIndex].PLCParameters.Find(x => x.Id == outGroup[1]).Value = value;
                                break;
                            // A prefix other than SBC or PLC is ignored without any message.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        MessageBoxTips.Show("该参数的序列有问题。", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBoxTips.Show("参数值填写有误。", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion
        #region 参数表集控功能区域
        /// <summary>
        /// 增加配料参数
        /// </summary>
        private void DSkButtonInsert_Click(object sender, EventArgs e)
        {
            // The new group's name is the text typed into the combo box. A name that already
            // exists is rejected, so group names stay unique.
            string name = dSkComboBoxHardware.Text;
            // String.Equals compares ordinally and is case-sensitive, so "Abc" and "abc" count as
            // different group names.
            if (Program.Parameter.HardwareList.FindIndex(i => i.Name.Equals(name)) >= 0)
            {
                MessageBoxTips.Show("此参数组已存在,请确认。" + name, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // If GetPresets returns null, AddHardwarePara adds nothing.
            HardwareModel hardwarePara = HardwareModel.GetPresets(name);

            // The preset is looked up by the typed name, so the name decides which preset
            // parameters the new group starts with.
            AddHardwarePara(hardwarePara);
        }

        /// <summary>
        /// 增加配料参数
        /// </summary>
        /// <param name="hardwarePara"></param>
        private void AddHardwarePara(HardwareModel hardwarePara)
        {
            if (hardwarePara != null)
            {
                // The group is added to the list and the combo box together, so their indexes stay
                // aligned.
                Program.Parameter.HardwareList.Add(hardwarePara);
                dSkComboBoxHardware.Items.Add(hardwarePara);
                // The new group is always last. With three groups already present it lands at
                // index 3 in both the list and the combo box.
                int index = Program.Parameter.HardwareList.Count - 1;
                // SelectedData is set before SelectedIndex, and the selection handler then writes
                // the same Data value again.
                Program.Parameter.SelectedData = Program.Parameter.HardwareList[index].Data;
                // Setting SelectedIndex raises SelectedIndexChanged, which updates paraIndex and
                // rebuilds the grid for the new group.
                dSkComboBoxHardware.SelectedIndex = index;
            }
        }

        /// <summary>
        /// 重置配料参数
        /// </summary>    
        private void DSkButtonReStore_Click(object sender, EventArgs e)
        {
            // Every group is discarded and replaced by the single default group.
            Program.Parameter.HardwareList = new List<HardwareModel>() { Program.Parameter.DefaultPara };
            // SelectedData is cleared, so no stored choice survives the reset.
            Program.Parameter.SelectedData = "";
            // The combo box is refilled from the new list so its order matches again.
            dSkComboBoxHardware.Items.Clear();
            dSkComboBoxHardware.Items.AddRange(Program.Parameter.HardwareList.ToArray());//绑定参数下拉表
            // This match uses Name against the now-empty SelectedData. The default group is
            // selected only if its Name equals "", and otherwise the index is -1 and nothing is
            // selected.
            dSkComboBoxHardware.SelectedIndex = Program.Parameter.HardwareList.FindIndex(i => i.Name.Equals(Program.Parameter.SelectedData));//默认选择哪一个
        }

        /// <summary>
        /// 删除当前选中的参数
        /// </summary>
        private void DSkButtonDelete_Click(object sender, EventArgs e)
        {
            // A value of -1 means nothing is selected, and the button then does nothing.
            int select = dSkComboBoxHardware.SelectedIndex;
            if (select > -1)
            {
                // The group is removed at the same index from both the list and the combo box to
                // keep them aligned.
                Program.Parameter.HardwareList.RemoveAt(select);
                dSkComboBoxHardware.Items.RemoveAt(select);
                // After a delete, selection moves to the first remaining group, or to none when
                // the list is empty.
                if (Program.Parameter.HardwareList.Count > 0)
                {
                    select = 0;
                }
                else
                {
                    select = -1;
                }
                // Setting the index raises SelectedIndexChanged when the index changes, which
                // refreshes paraIndex and rebuilds the grid for the first remaining group.
                dSkComboBoxHardware.SelectedIndex = select;
                if (select != -1)
                {
                    // SelectedData is taken from the group now shown, so the stored choice follows
                    // the visible selection.
                    Program.Parameter.SelectedData = ((HardwareModel)dSkComboBoxHardware.SelectedItem).Data;
                }
                else
                {
                    // With no groups left, the stored choice is cleared to match the empty combo
                    // box.
                    Program.Parameter.SelectedData = "";
                }
            }
        }
        #endregion
        /// <summary>
        /// Builds three tabs: line and code rules, device protocols, and parameter groups. Each
        /// editable control gets its change handler attached here, which is why the constructor's
        /// initial assignments already run the handlers. The grid gets no columns here, because its
        /// columns are created per group when the selection changes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ParametersSettingsForm));
            dSkTabControl = new DSkinTabControl();
            dSkTabPageRoutine = new DSkinTabPage();
            dSkGroupBoxInformation = new DSkinGroupBox();
            dSkTextBoxLineCode = new DSkinTextBox();
            dSkLabelLineCode = new DSkinLabel();
            dSkTextBoxFactoryCode = new DSkinTextBox();
            dSkTextBoxShopCode = new DSkinTextBox();
            dSkLabelFactoryCode = new DSkinLabel();
            dSkLabelShopCode = new DSkinLabel();
            dSkTextBoxCompanyCode = new DSkinTextBox();
            dSkLabelCompanyCode = new DSkinLabel();
            dSkGroupBoxLv2Code = new DSkinGroupBox();
            dSkTextBoxLv2SplitChar = new DSkinTextBox();
            dSkLabelLv2SplitChar = new DSkinLabel();
            dSkNudLv2CodeLength = new DSkinNumericUpDown();
            dSkLabelLv2CodeLength = new DSkinLabel();
            dSkTextBoxLv2ReplaceURL = new DSkinTextBox();
            dSkLabelLv2ReplaceURL = new DSkinLabel();
            dSkCheckBoxLv2CheckEnable = new DSkinCheckBox();
            dSkGroupBoxLv1Code = new DSkinGroupBox();
            dSkTextBoxLv1SplitChar = new DSkinTextBox();
            dSkNudLv1CodeLength = new DSkinNumericUpDown();
            dSkLabelLv1SplitChar = new DSkinLabel();
            dSkLabelLv1CodeLength = new DSkinLabel();
            dSkTextBoxLv1ReplaceURL = new DSkinTextBox();
            dSkLabelLv1ReplaceURL = new DSkinLabel();
            dSkCheckBoxLv1CheckEnable = new DSkinCheckBox();
            dSkTabPageDevices = new DSkinTabPage();
            dSkTabControlDevices = new DSkinTabControl();
            dSkTabPageControl = new DSkinTabPage();
            pcSBC = new ProtocolControl();
            pcPLC = new ProtocolControl();
            dSkTabPageSetting = new DSkinTabPage();
            dSkComboBoxHardware = new DCSkinComboBox();
            dSkGridListHardware = new DSkinGridList();
            dSkLabelHardware = new DSkinLabel();
            dSkButtonReStore = new DSkinButton();
            dSkButtonDelete = new DSkinButton();
            dSkButtonInsert = new DSkinButton();
            dSkTabControl.SuspendLayout();
            dSkTabPageRoutine.SuspendLayout();
            dSkGroupBoxInformation.SuspendLayout();
            dSkGroupBoxLv2Code.SuspendLayout();
            dSkGroupBoxLv1Code.SuspendLayout();
            dSkTabPageDevices.SuspendLayout();
            dSkTabControlDevices.SuspendLayout();
            dSkTabPageControl.SuspendLayout();
            dSkTabPageSetting.SuspendLayout();
            ((ISupportInitialize)dSkGridListHardware).BeginInit();

            base.SuspendLayout();
            dSkTabControl.Alignment = TabAlignment.Left;
            dSkTabControl.BackColor = Color.FromArgb(100, 255, 255, 255);
            dSkTabControl.BitmapCache = false;
            dSkTabControl.Controls.Add(dSkTabPageRoutine);
            dSkTabControl.Controls.Add(dSkTabPageDevices);
            dSkTabControl.Controls.Add(dSkTabPageSetting);
            dSkTabControl.Dock = DockStyle.Fill;
            dSkTabControl.HotTrack = true;
            dSkTabControl.HoverBackColors = new Color[]
            {
                Color.FromArgb(100, 36, 50, 33)
            };
            dSkTabControl.ItemBackgroundImage = null;
            dSkTabControl.ItemBackgroundImageHover = null;
            dSkTabControl.ItemBackgroundImageSelected = null;
            dSkTabControl.ItemSize = new Size(45, 120);
            dSkTabControl.Location = new Point(0, 29);
            dSkTabControl.Margin = new Padding(4);
            dSkTabControl.Multiline = true;
            dSkTabControl.Name = "dSkTabControl";
            dSkTabControl.NormalBackColors = new Color[]
            {
                Color.FromArgb(100, 128, 128, 128)
            };
            dSkTabControl.PageImagePosition = ePageImagePosition.Left;
            dSkTabControl.PageTextAlign = ContentAlignment.MiddleLeft;
            dSkTabControl.SelectedBackColors = new Color[]
            {
                Color.FromArgb(0, 122, 204)
            };
            dSkTabControl.SelectedBottomLineColor = Color.FromArgb(64, 158, 255);
            dSkTabControl.SelectedBottomLineHeight = 2U;
            dSkTabControl.Size = new Size(800, 471);
            dSkTabControl.SizeMode = TabSizeMode.Fixed;
            dSkTabControl.TabIndex = 1;
            dSkTabControl.TextOffset = new Point(15, 0);
            dSkTabControl.UpdownBtnArrowNormalColor = Color.Black;
            dSkTabControl.UpdownBtnArrowPressColor = Color.Gray;
            dSkTabControl.UpdownBtnBackColor = Color.White;
            dSkTabControl.UpdownBtnBorderColor = Color.Black;
            dSkTabPageRoutine.BackColor = Color.FromArgb(100, 255, 255, 255);
            dSkTabPageRoutine.Controls.Add(dSkGroupBoxInformation);
            dSkTabPageRoutine.Controls.Add(dSkGroupBoxLv2Code);
            dSkTabPageRoutine.Controls.Add(dSkGroupBoxLv1Code);
            dSkTabPageRoutine.Dock = DockStyle.Fill;
            dSkTabPageRoutine.Font = new Font("微软雅黑", 12f);
            dSkTabPageRoutine.Location = new Point(120, 0);
            dSkTabPageRoutine.Margin = new Padding(4);
            dSkTabPageRoutine.Name = "dSkTabPageRoutine";
            dSkTabPageRoutine.Size = new Size(680, 471);
            dSkTabPageRoutine.TabIndex = 0;
            dSkTabPageRoutine.TabItemImage = null;
            dSkTabPageRoutine.Text = "常规配置";
            dSkGroupBoxInformation.BackColor = Color.Transparent;
            dSkGroupBoxInformation.Controls.Add(dSkTextBoxLineCode);
            dSkGroupBoxInformation.Controls.Add(dSkLabelLineCode);
            dSkGroupBoxInformation.Controls.Add(dSkTextBoxFactoryCode);
            dSkGroupBoxInformation.Controls.Add(dSkTextBoxShopCode);
            dSkGroupBoxInformation.Controls.Add(dSkLabelFactoryCode);
            dSkGroupBoxInformation.Controls.Add(dSkLabelShopCode);
            dSkGroupBoxInformation.Controls.Add(dSkTextBoxCompanyCode);
            dSkGroupBoxInformation.Controls.Add(dSkLabelCompanyCode);
            dSkGroupBoxInformation.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGroupBoxInformation.Location = new Point(5, 5);
            dSkGroupBoxInformation.Name = "dSkGroupBoxInformation";
            dSkGroupBoxInformation.RightBottom = null;
            dSkGroupBoxInformation.Size = new Size(664, 110);
            dSkGroupBoxInformation.TabIndex = 2;
            dSkGroupBoxInformation.Text = "产线信息设置";
            dSkTextBoxLineCode.BitmapCache = false;
            dSkTextBoxLineCode.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLineCode.Location = new Point(396, 69);
            dSkTextBoxLineCode.Name = "dSkTextBoxLineCode";
            dSkTextBoxLineCode.Size = new Size(150, 26);
            dSkTextBoxLineCode.TabIndex = 4;
            dSkTextBoxLineCode.TransparencyKey = Color.Empty;
            dSkTextBoxLineCode.WaterFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLineCode.WaterText = "";
            dSkTextBoxLineCode.WaterTextOffset = new Point(0, 0);
            dSkTextBoxLineCode.TextChanged += new EventHandler(DSkTextBoxLineCode_TextChanged);
            dSkLabelLineCode.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelLineCode.Location = new Point(315, 72);
            dSkLabelLineCode.Name = "dSkLabelLineCode";
            dSkLabelLineCode.Size = new Size(77, 21);
            dSkLabelLineCode.TabIndex = 3;
            dSkLabelLineCode.Text = "产线代码：";
            dSkTextBoxFactoryCode.BitmapCache = false;
            dSkTextBoxFactoryCode.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxFactoryCode.Location = new Point(396, 31);
            dSkTextBoxFactoryCode.Name = "dSkTextBoxFactoryCode";
            dSkTextBoxFactoryCode.Size = new Size(150, 26);
            dSkTextBoxFactoryCode.TabIndex = 4;
            dSkTextBoxFactoryCode.TransparencyKey = Color.Empty;
            dSkTextBoxFactoryCode.WaterFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxFactoryCode.WaterText = "";
            dSkTextBoxFactoryCode.WaterTextOffset = new Point(0, 0);
            dSkTextBoxFactoryCode.TextChanged += new EventHandler(DSkTextBoxFactoryCode_TextChanged);
            dSkTextBoxShopCode.BitmapCache = false;
            dSkTextBoxShopCode.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxShopCode.Location = new Point(115, 69);
            dSkTextBoxShopCode.Name = "dSkTextBoxShopCode";
            dSkTextBoxShopCode.Size = new Size(150, 26);
            dSkTextBoxShopCode.TabIndex = 2;
            dSkTextBoxShopCode.TransparencyKey = Color.Empty;
            dSkTextBoxShopCode.WaterFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxShopCode.WaterText = "";
            dSkTextBoxShopCode.WaterTextOffset = new Point(0, 0);
            dSkTextBoxShopCode.TextChanged += new EventHandler(DSkTextBoxShopCode_TextChanged);
            dSkLabelFactoryCode.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelFactoryCode.Location = new Point(315, 34);
            dSkLabelFactoryCode.Name = "dSkLabelFactoryCode";
            dSkLabelFactoryCode.Size = new Size(77, 21);
            dSkLabelFactoryCode.TabIndex = 3;
            dSkLabelFactoryCode.Text = "工厂代码：";
            dSkLabelShopCode.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelShopCode.Location = new Point(34, 72);
            dSkLabelShopCode.Name = "dSkLabelShopCode";
            dSkLabelShopCode.Size = new Size(77, 21);
            dSkLabelShopCode.TabIndex = 1;
            dSkLabelShopCode.Text = "车间代码：";
            dSkTextBoxCompanyCode.BitmapCache = false;
            dSkTextBoxCompanyCode.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxCompanyCode.Location = new Point(115, 31);
            dSkTextBoxCompanyCode.Name = "dSkTextBoxCompanyCode";
            dSkTextBoxCompanyCode.Size = new Size(150, 26);
            dSkTextBoxCompanyCode.TabIndex = 2;
            dSkTextBoxCompanyCode.TransparencyKey = Color.Empty;
            dSkTextBoxCompanyCode.WaterFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxCompanyCode.WaterText = "";
            dSkTextBoxCompanyCode.WaterTextOffset = new Point(0, 0);
            dSkTextBoxCompanyCode.TextChanged += new EventHandler(DSkTextBoxCompanyCode_TextChanged);
            dSkLabelCompanyCode.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelCompanyCode.Location = new Point(34, 34);
            dSkLabelCompanyCode.Name = "dSkLabelCompanyCode";
            dSkLabelCompanyCode.Size = new Size(77, 21);
            dSkLabelCompanyCode.TabIndex = 1;
            dSkLabelCompanyCode.Text = "公司代码：";
            dSkGroupBoxLv2Code.BackColor = Color.Transparent;
            dSkGroupBoxLv2Code.Controls.Add(dSkTextBoxLv2SplitChar);
            dSkGroupBoxLv2Code.Controls.Add(dSkLabelLv2SplitChar);
            dSkGroupBoxLv2Code.Controls.Add(dSkNudLv2CodeLength);
            dSkGroupBoxLv2Code.Controls.Add(dSkLabelLv2CodeLength);
            dSkGroupBoxLv2Code.Controls.Add(dSkTextBoxLv2ReplaceURL);
            dSkGroupBoxLv2Code.Controls.Add(dSkLabelLv2ReplaceURL);
            dSkGroupBoxLv2Code.Controls.Add(dSkCheckBoxLv2CheckEnable);
            dSkGroupBoxLv2Code.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGroupBoxLv2Code.Location = new Point(5, 226);
            dSkGroupBoxLv2Code.Name = "dSkGroupBoxLv2Code";
            dSkGroupBoxLv2Code.RightBottom = null;
            dSkGroupBoxLv2Code.Size = new Size(664, 110);
            dSkGroupBoxLv2Code.TabIndex = 1;
            dSkGroupBoxLv2Code.Text = "二级码验证规则";
            dSkTextBoxLv2SplitChar.BitmapCache = false;
            dSkTextBoxLv2SplitChar.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLv2SplitChar.Location = new Point(274, 28);
            dSkTextBoxLv2SplitChar.Name = "dSkTextBoxLv2SplitChar";
            dSkTextBoxLv2SplitChar.Size = new Size(89, 26);
            dSkTextBoxLv2SplitChar.TabIndex = 6;
            dSkTextBoxLv2SplitChar.TransparencyKey = Color.Empty;
            dSkTextBoxLv2SplitChar.WaterFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLv2SplitChar.WaterText = "";
            dSkTextBoxLv2SplitChar.WaterTextOffset = new Point(0, 0);
            dSkTextBoxLv2SplitChar.TextChanged += new EventHandler(DSkTextBoxLv2SplitChar_TextChanged);
            dSkLabelLv2SplitChar.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelLv2SplitChar.Location = new Point(196, 30);
            dSkLabelLv2SplitChar.Name = "dSkLabelLv2SplitChar";
            dSkLabelLv2SplitChar.Size = new Size(77, 21);
            dSkLabelLv2SplitChar.TabIndex = 5;
            dSkLabelLv2SplitChar.Text = "分割字符：";
            dSkNudLv2CodeLength.BitmapCache = false;
            dSkNudLv2CodeLength.Borders.AllColor = Color.FromArgb(23, 169, 254);
            dSkNudLv2CodeLength.Borders.BottomColor = Color.FromArgb(23, 169, 254);
            dSkNudLv2CodeLength.Borders.LeftColor = Color.FromArgb(23, 169, 254);
            dSkNudLv2CodeLength.Borders.RightColor = Color.FromArgb(23, 169, 254);
            dSkNudLv2CodeLength.Borders.TopColor = Color.FromArgb(23, 169, 254);
            dSkNudLv2CodeLength.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkNudLv2CodeLength.Location = new Point(469, 28);
            dSkNudLv2CodeLength.Maximum = new decimal(new int[]
            {
                1000,
                0,
                0,
                0
            });
            dSkNudLv2CodeLength.Name = "dSkNudLv2CodeLength";
            dSkNudLv2CodeLength.Padding = new Padding(1);
            dSkNudLv2CodeLength.RightBottom = null;
            dSkNudLv2CodeLength.Size = new Size(77, 25);
            dSkNudLv2CodeLength.TabIndex = 4;
            dSkNudLv2CodeLength.ValueChanged += new EventHandler(DSkNudLv2CodeLength_ValueChanged);
            dSkLabelLv2CodeLength.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelLv2CodeLength.Location = new Point(386, 30);
            dSkLabelLv2CodeLength.Name = "dSkLabelLv2CodeLength";
            dSkLabelLv2CodeLength.Size = new Size(77, 21);
            dSkLabelLv2CodeLength.TabIndex = 3;
            dSkLabelLv2CodeLength.Text = "条码长度：";
            dSkTextBoxLv2ReplaceURL.BitmapCache = false;
            dSkTextBoxLv2ReplaceURL.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLv2ReplaceURL.Location = new Point(115, 66);
            dSkTextBoxLv2ReplaceURL.Name = "dSkTextBoxLv2ReplaceURL";
            dSkTextBoxLv2ReplaceURL.Size = new Size(431, 26);
            dSkTextBoxLv2ReplaceURL.TabIndex = 2;
            dSkTextBoxLv2ReplaceURL.TransparencyKey = Color.Empty;
            dSkTextBoxLv2ReplaceURL.WaterFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLv2ReplaceURL.WaterText = "";
            dSkTextBoxLv2ReplaceURL.WaterTextOffset = new Point(0, 0);
            dSkTextBoxLv2ReplaceURL.TextChanged += new EventHandler(DSkTextBoxLv2ReplaceURL_TextChanged);
            dSkLabelLv2ReplaceURL.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelLv2ReplaceURL.Location = new Point(34, 69);
            dSkLabelLv2ReplaceURL.Name = "dSkLabelLv2ReplaceURL";
            dSkLabelLv2ReplaceURL.Size = new Size(77, 21);
            dSkLabelLv2ReplaceURL.TabIndex = 1;
            dSkLabelLv2ReplaceURL.Text = "网址前缀：";
            dSkCheckBoxLv2CheckEnable.CheckAlign = ContentAlignment.MiddleLeft;
            dSkCheckBoxLv2CheckEnable.Checked = false;
            dSkCheckBoxLv2CheckEnable.CheckFlagColor = Color.FromArgb(93, 151, 2);
            dSkCheckBoxLv2CheckEnable.CheckFlagColorDisabled = Color.Gray;
            dSkCheckBoxLv2CheckEnable.CheckRectBackColorDisabled = Color.Silver;
            dSkCheckBoxLv2CheckEnable.CheckRectBackColorHighLight = Color.FromArgb(246, 239, 219);
            dSkCheckBoxLv2CheckEnable.CheckRectBackColorNormal = Color.FromArgb(246, 239, 219);
            dSkCheckBoxLv2CheckEnable.CheckRectBackColorPressed = Color.FromArgb(239, 226, 188);
            dSkCheckBoxLv2CheckEnable.CheckRectColor = Color.DodgerBlue;
            dSkCheckBoxLv2CheckEnable.CheckRectColorDisabled = Color.Gray;
            dSkCheckBoxLv2CheckEnable.CheckRectWidth = 14;
            dSkCheckBoxLv2CheckEnable.CheckState = CheckState.Unchecked;
            dSkCheckBoxLv2CheckEnable.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkCheckBoxLv2CheckEnable.InnerPaddingWidth = 2;
            dSkCheckBoxLv2CheckEnable.InnerRectInflate = 3;
            dSkCheckBoxLv2CheckEnable.Location = new Point(34, 30);
            dSkCheckBoxLv2CheckEnable.Name = "dSkCheckBoxLv2CheckEnable";
            dSkCheckBoxLv2CheckEnable.Size = new Size(156, 24);
            dSkCheckBoxLv2CheckEnable.SpaceBetweenCheckMarkAndText = 3;
            dSkCheckBoxLv2CheckEnable.TabIndex = 0;
            dSkCheckBoxLv2CheckEnable.Text = "启用二级码验证功能";
            dSkCheckBoxLv2CheckEnable.TextColorDisabled = Color.Gray;
            dSkCheckBoxLv2CheckEnable.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dSkCheckBoxLv2CheckEnable.CheckedChanged += new EventHandler(DSkCheckBoxLv2CheckEnable_CheckedChanged);
            dSkGroupBoxLv1Code.BackColor = Color.Transparent;
            dSkGroupBoxLv1Code.Controls.Add(dSkTextBoxLv1SplitChar);
            dSkGroupBoxLv1Code.Controls.Add(dSkNudLv1CodeLength);
            dSkGroupBoxLv1Code.Controls.Add(dSkLabelLv1SplitChar);
            dSkGroupBoxLv1Code.Controls.Add(dSkLabelLv1CodeLength);
            dSkGroupBoxLv1Code.Controls.Add(dSkTextBoxLv1ReplaceURL);
            dSkGroupBoxLv1Code.Controls.Add(dSkLabelLv1ReplaceURL);
            dSkGroupBoxLv1Code.Controls.Add(dSkCheckBoxLv1CheckEnable);
            dSkGroupBoxLv1Code.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGroupBoxLv1Code.Location = new Point(5, 113);
            dSkGroupBoxLv1Code.Name = "dSkGroupBoxLv1Code";
            dSkGroupBoxLv1Code.RightBottom = null;
            dSkGroupBoxLv1Code.Size = new Size(664, 110);
            dSkGroupBoxLv1Code.TabIndex = 0;
            dSkGroupBoxLv1Code.Text = "一级码验证规则";
            dSkTextBoxLv1SplitChar.BitmapCache = false;
            dSkTextBoxLv1SplitChar.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLv1SplitChar.Location = new Point(274, 29);
            dSkTextBoxLv1SplitChar.Name = "dSkTextBoxLv1SplitChar";
            dSkTextBoxLv1SplitChar.Size = new Size(89, 26);
            dSkTextBoxLv1SplitChar.TabIndex = 5;
            dSkTextBoxLv1SplitChar.TransparencyKey = Color.Empty;
            dSkTextBoxLv1SplitChar.WaterFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLv1SplitChar.WaterText = "";
            dSkTextBoxLv1SplitChar.WaterTextOffset = new Point(0, 0);
            dSkTextBoxLv1SplitChar.TextChanged += new EventHandler(DSkTextBoxLv1SplitChar_TextChanged);
            dSkNudLv1CodeLength.BitmapCache = false;
            dSkNudLv1CodeLength.Borders.AllColor = Color.FromArgb(23, 169, 254);
            dSkNudLv1CodeLength.Borders.BottomColor = Color.FromArgb(23, 169, 254);
            dSkNudLv1CodeLength.Borders.LeftColor = Color.FromArgb(23, 169, 254);
            dSkNudLv1CodeLength.Borders.RightColor = Color.FromArgb(23, 169, 254);
            dSkNudLv1CodeLength.Borders.TopColor = Color.FromArgb(23, 169, 254);
            dSkNudLv1CodeLength.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkNudLv1CodeLength.Location = new Point(469, 29);
            dSkNudLv1CodeLength.Maximum = new decimal(new int[]
            {
                1000,
                0,
                0,
                0
            });
            dSkNudLv1CodeLength.Name = "dSkNudLv1CodeLength";
            dSkNudLv1CodeLength.Padding = new Padding(1);
            dSkNudLv1CodeLength.RightBottom = null;
            dSkNudLv1CodeLength.Size = new Size(77, 25);
            dSkNudLv1CodeLength.TabIndex = 4;
            dSkNudLv1CodeLength.ValueChanged += new EventHandler(DSkNudLv1CodeLength_ValueChanged);
            dSkLabelLv1SplitChar.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelLv1SplitChar.Location = new Point(196, 32);
            dSkLabelLv1SplitChar.Name = "dSkLabelLv1SplitChar";
            dSkLabelLv1SplitChar.Size = new Size(77, 21);
            dSkLabelLv1SplitChar.TabIndex = 3;
            dSkLabelLv1SplitChar.Text = "分割字符：";
            dSkLabelLv1CodeLength.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelLv1CodeLength.Location = new Point(386, 30);
            dSkLabelLv1CodeLength.Name = "dSkLabelLv1CodeLength";
            dSkLabelLv1CodeLength.Size = new Size(77, 21);
            dSkLabelLv1CodeLength.TabIndex = 3;
            dSkLabelLv1CodeLength.Text = "条码长度：";
            dSkTextBoxLv1ReplaceURL.BitmapCache = false;
            dSkTextBoxLv1ReplaceURL.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLv1ReplaceURL.Location = new Point(115, 66);
            dSkTextBoxLv1ReplaceURL.Name = "dSkTextBoxLv1ReplaceURL";
            dSkTextBoxLv1ReplaceURL.Size = new Size(431, 26);
            dSkTextBoxLv1ReplaceURL.TabIndex = 2;
            dSkTextBoxLv1ReplaceURL.TransparencyKey = Color.Empty;
            dSkTextBoxLv1ReplaceURL.WaterFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTextBoxLv1ReplaceURL.WaterText = "";
            dSkTextBoxLv1ReplaceURL.WaterTextOffset = new Point(0, 0);
            dSkTextBoxLv1ReplaceURL.TextChanged += new EventHandler(DSkTextBoxLv1ReplaceURL_TextChanged);
            dSkLabelLv1ReplaceURL.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkLabelLv1ReplaceURL.Location = new Point(34, 69);
            dSkLabelLv1ReplaceURL.Name = "dSkLabelLv1ReplaceURL";
            dSkLabelLv1ReplaceURL.Size = new Size(77, 21);
            dSkLabelLv1ReplaceURL.TabIndex = 1;
            dSkLabelLv1ReplaceURL.Text = "网址前缀：";
            dSkCheckBoxLv1CheckEnable.CheckAlign = ContentAlignment.MiddleLeft;
            dSkCheckBoxLv1CheckEnable.Checked = false;
            dSkCheckBoxLv1CheckEnable.CheckFlagColor = Color.FromArgb(93, 151, 2);
            dSkCheckBoxLv1CheckEnable.CheckFlagColorDisabled = Color.Gray;
            dSkCheckBoxLv1CheckEnable.CheckRectBackColorDisabled = Color.Silver;
            dSkCheckBoxLv1CheckEnable.CheckRectBackColorHighLight = Color.FromArgb(246, 239, 219);
            dSkCheckBoxLv1CheckEnable.CheckRectBackColorNormal = Color.FromArgb(246, 239, 219);
            dSkCheckBoxLv1CheckEnable.CheckRectBackColorPressed = Color.FromArgb(239, 226, 188);
            dSkCheckBoxLv1CheckEnable.CheckRectColor = Color.DodgerBlue;
            dSkCheckBoxLv1CheckEnable.CheckRectColorDisabled = Color.Gray;
            dSkCheckBoxLv1CheckEnable.CheckRectWidth = 14;
            dSkCheckBoxLv1CheckEnable.CheckState = CheckState.Unchecked;
            dSkCheckBoxLv1CheckEnable.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkCheckBoxLv1CheckEnable.InnerPaddingWidth = 2;
            dSkCheckBoxLv1CheckEnable.InnerRectInflate = 3;
            dSkCheckBoxLv1CheckEnable.Location = new Point(34, 30);
            dSkCheckBoxLv1CheckEnable.Name = "dSkCheckBoxLv1CheckEnable";
            dSkCheckBoxLv1CheckEnable.Size = new Size(156, 24);
            dSkCheckBoxLv1CheckEnable.SpaceBetweenCheckMarkAndText = 3;
            dSkCheckBoxLv1CheckEnable.TabIndex = 0;
            dSkCheckBoxLv1CheckEnable.Text = "启用一级码验证功能";
            dSkCheckBoxLv1CheckEnable.TextColorDisabled = Color.Gray;
            dSkCheckBoxLv1CheckEnable.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dSkCheckBoxLv1CheckEnable.CheckedChanged += new EventHandler(DSkCheckBoxLv1CheckEnable_CheckedChanged);
            dSkTabPageDevices.BackColor = Color.FromArgb(100, 255, 255, 255);
            dSkTabPageDevices.Controls.Add(dSkTabControlDevices);
            dSkTabPageDevices.Dock = DockStyle.Fill;
            dSkTabPageDevices.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkTabPageDevices.Location = new Point(120, 0);
            dSkTabPageDevices.Margin = new Padding(4);
            dSkTabPageDevices.Name = "dSkTabPageDevices";
            dSkTabPageDevices.Size = new Size(680, 471);
            dSkTabPageDevices.TabIndex = 1;
            dSkTabPageDevices.TabItemImage = null;
            dSkTabPageDevices.Text = "设备配置";
            dSkTabControlDevices.BitmapCache = false;
            dSkTabControlDevices.Controls.Add(dSkTabPageControl);
            dSkTabControlDevices.Dock = DockStyle.Fill;
            dSkTabControlDevices.HoverBackColors = new Color[]
            {
                Color.FromArgb(224, 224, 224)
            };
            dSkTabControlDevices.ItemBackgroundImage = null;
            dSkTabControlDevices.ItemBackgroundImageHover = null;
            dSkTabControlDevices.ItemBackgroundImageSelected = null;
            dSkTabControlDevices.Location = new Point(0, 0);
            dSkTabControlDevices.Name = "dSkTabControlDevices";
            dSkTabControlDevices.NormalBackColors = new Color[]
            {
                Color.FromArgb(100, 128, 128, 128)
            };
            dSkTabControlDevices.PageImagePosition = ePageImagePosition.Left;
            dSkTabControlDevices.SelectedBackColors = new Color[]
            {
                Color.FromArgb(0, 122, 204)
            };
            dSkTabControlDevices.SelectedBottomLineColor = Color.FromArgb(64, 158, 255);
            dSkTabControlDevices.SelectedBottomLineHeight = 2U;
            dSkTabControlDevices.Size = new Size(680, 471);
            dSkTabControlDevices.SizeMode = TabSizeMode.Fixed;
            dSkTabControlDevices.TabIndex = 0;
            dSkTabControlDevices.UpdownBtnArrowNormalColor = Color.Black;
            dSkTabControlDevices.UpdownBtnArrowPressColor = Color.Gray;
            dSkTabControlDevices.UpdownBtnBackColor = Color.White;
            dSkTabControlDevices.UpdownBtnBorderColor = Color.Black;
            dSkTabPageControl.BackColor = Color.Transparent;
            dSkTabPageControl.Controls.Add(pcSBC);
            dSkTabPageControl.Controls.Add(pcPLC);
            dSkTabPageControl.Dock = DockStyle.Fill;
            dSkTabPageControl.Location = new Point(0, 22);
            dSkTabPageControl.Name = "dSkTabPageControl";
            dSkTabPageControl.Size = new Size(680, 449);
            dSkTabPageControl.TabIndex = 0;
            dSkTabPageControl.TabItemImage = null;
            dSkTabPageControl.Text = "控制设备";
            dSkTabPageControl.Visible = false;
            pcSBC.ControlName = "采集器";
            pcSBC.Font = new Font("微软雅黑", 12f);
            pcSBC.Location = new Point(5, 2);
            pcSBC.Margin = new Padding(5);
            pcSBC.Name = "pcSBC";
            pcSBC.OptionalMode = true;
            pcSBC.ShowMode = 0;
            pcSBC.Size = new Size(664, 105);
            pcSBC.TabIndex = 4;
            pcSBC.SaveDataEvent += new ProtocolControl.SaveDataEventHandler(PcSBC_SaveDataEvent);
            pcPLC.ControlName = "PLC-IP/TCP";
            pcPLC.Font = new Font("微软雅黑", 12f);
            pcPLC.Location = new Point(5, 108);
            pcPLC.Margin = new Padding(5);
            pcPLC.Name = "pcPLC";
            pcPLC.OptionalMode = true;
            pcPLC.ShowMode = 0;
            pcPLC.Size = new Size(664, 106);
            pcPLC.TabIndex = 5;
            pcPLC.SaveDataEvent += new ProtocolControl.SaveDataEventHandler(PcPLC_SaveDataEvent);
            dSkTabPageSetting.BackColor = Color.FromArgb(100, 255, 255, 255);
            dSkTabPageSetting.Controls.Add(dSkComboBoxHardware);
            dSkTabPageSetting.Controls.Add(dSkGridListHardware);
            dSkTabPageSetting.Controls.Add(dSkLabelHardware);
            dSkTabPageSetting.Controls.Add(dSkButtonReStore);
            dSkTabPageSetting.Controls.Add(dSkButtonDelete);
            dSkTabPageSetting.Controls.Add(dSkButtonInsert);
            dSkTabPageSetting.Dock = DockStyle.Fill;
            dSkTabPageSetting.Font = new Font("微软雅黑", 12f);
            dSkTabPageSetting.Location = new Point(120, 0);
            dSkTabPageSetting.Name = "dSkTabPageSetting";
            dSkTabPageSetting.Size = new Size(680, 471);
            dSkTabPageSetting.TabIndex = 2;
            dSkTabPageSetting.TabItemImage = null;
            dSkTabPageSetting.Text = "控制参数";
            dSkComboBoxHardware.DrawMode = DrawMode.OwnerDrawFixed;
            dSkComboBoxHardware.Font = new Font("微软雅黑", 12f);
            dSkComboBoxHardware.FormattingEnabled = true;
            dSkComboBoxHardware.Location = new Point(74, 12);
            dSkComboBoxHardware.Name = "dSkComboBoxHardware";
            dSkComboBoxHardware.Size = new Size(200, 30);
            dSkComboBoxHardware.TabIndex = 10;
            dSkComboBoxHardware.WaterText = "";
            dSkComboBoxHardware.SelectedIndexChanged += new EventHandler(DSkComboBoxHardware_SelectedIndexChanged);
            dSkGridListHardware.BackPageButton.AdaptImage = true;
            dSkGridListHardware.BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            dSkGridListHardware.BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            dSkGridListHardware.BackPageButton.Cursor = Cursors.Hand;
            dSkGridListHardware.BackPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGridListHardware.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            dSkGridListHardware.BackPageButton.Location = new Point(500, 4);
            dSkGridListHardware.BackPageButton.Name = "BtnBackPage";
            dSkGridListHardware.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
            dSkGridListHardware.BackPageButton.Radius = 0;
            dSkGridListHardware.BackPageButton.Size = new Size(50, 24);
            dSkGridListHardware.BackPageButton.Text = "上一页";
            dSkGridListHardware.BackPageButton.TextAlign = ContentAlignment.MiddleCenter;
            dSkGridListHardware.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkGridListHardware.Borders.AllColor = Color.Silver;
            dSkGridListHardware.Borders.BottomColor = Color.Silver;
            dSkGridListHardware.Borders.LeftColor = Color.Silver;
            dSkGridListHardware.Borders.RightColor = Color.Silver;
            dSkGridListHardware.Borders.TopColor = Color.Silver;
            dSkGridListHardware.ColumnHeight = 30;
            dSkGridListHardware.DoubleItemsBackColor = Color.FromArgb(245, 245, 245);
            dSkGridListHardware.EnabledOrder = false;
            dSkGridListHardware.FirstPageButton.AdaptImage = true;
            dSkGridListHardware.FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            dSkGridListHardware.FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            dSkGridListHardware.FirstPageButton.Cursor = Cursors.Hand;
            dSkGridListHardware.FirstPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGridListHardware.FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            dSkGridListHardware.FirstPageButton.Location = new Point(452, 4);
            dSkGridListHardware.FirstPageButton.Name = "BtnFistPage";
            dSkGridListHardware.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
            dSkGridListHardware.FirstPageButton.Radius = 0;
            dSkGridListHardware.FirstPageButton.Size = new Size(44, 24);
            dSkGridListHardware.FirstPageButton.Text = "首页";
            dSkGridListHardware.FirstPageButton.TextAlign = ContentAlignment.MiddleCenter;
            dSkGridListHardware.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkGridListHardware.GoPageButton.AdaptImage = true;
            dSkGridListHardware.GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            dSkGridListHardware.GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);
            dSkGridListHardware.GoPageButton.Cursor = Cursors.Hand;
            dSkGridListHardware.GoPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGridListHardware.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            dSkGridListHardware.GoPageButton.Location = new Point(290, 4);
            dSkGridListHardware.GoPageButton.Name = "BtnGoPage";
            dSkGridListHardware.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
            dSkGridListHardware.GoPageButton.Radius = 0;
            dSkGridListHardware.GoPageButton.Size = new Size(44, 24);
            dSkGridListHardware.GoPageButton.Text = "跳转";
            dSkGridListHardware.GoPageButton.TextAlign = ContentAlignment.MiddleCenter;
            dSkGridListHardware.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkGridListHardware.GridLineColor = Color.Silver;
            dSkGridListHardware.HeaderFont = new Font("微软雅黑", 9f);
            dSkGridListHardware.HScrollBar.AutoSize = false;
            dSkGridListHardware.HScrollBar.Fillet = true;
            dSkGridListHardware.HScrollBar.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGridListHardware.HScrollBar.Location = new Point(0, 56);
            dSkGridListHardware.HScrollBar.Name = "";
            dSkGridListHardware.HScrollBar.Orientation = Orientation.Horizontal;
            dSkGridListHardware.HScrollBar.ScrollBarPartitionWidth = new Padding(5);
            dSkGridListHardware.HScrollBar.Size = new Size(656, 12);
            dSkGridListHardware.HScrollBar.Visible = false;
            dSkGridListHardware.LastPageButton.AdaptImage = true;
            dSkGridListHardware.LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            dSkGridListHardware.LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            dSkGridListHardware.LastPageButton.Cursor = Cursors.Hand;
            dSkGridListHardware.LastPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGridListHardware.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            dSkGridListHardware.LastPageButton.Location = new Point(608, 4);
            dSkGridListHardware.LastPageButton.Name = "BtnLastPage";
            dSkGridListHardware.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
            dSkGridListHardware.LastPageButton.Radius = 0;
            dSkGridListHardware.LastPageButton.Size = new Size(44, 24);
            dSkGridListHardware.LastPageButton.Text = "末页";
            dSkGridListHardware.LastPageButton.TextAlign = ContentAlignment.MiddleCenter;
            dSkGridListHardware.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkGridListHardware.Location = new Point(9, 54);
            dSkGridListHardware.Name = "dSkGridListHardware";
            dSkGridListHardware.NextPageButton.AdaptImage = true;
            dSkGridListHardware.NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            dSkGridListHardware.NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            dSkGridListHardware.NextPageButton.Cursor = Cursors.Hand;
            dSkGridListHardware.NextPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGridListHardware.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            dSkGridListHardware.NextPageButton.Location = new Point(554, 4);
            dSkGridListHardware.NextPageButton.Name = "BtnNextPage";
            dSkGridListHardware.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
            dSkGridListHardware.NextPageButton.Radius = 0;
            dSkGridListHardware.NextPageButton.Size = new Size(50, 24);
            dSkGridListHardware.NextPageButton.Text = "下一页";
            dSkGridListHardware.NextPageButton.TextAlign = ContentAlignment.MiddleCenter;
            dSkGridListHardware.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkGridListHardware.SelectedItem = null;
            dSkGridListHardware.Size = new Size(656, 409);
            dSkGridListHardware.TabIndex = 9;
            dSkGridListHardware.Text = "dSkinGridList1";
            dSkGridListHardware.VScrollBar.AutoSize = false;
            dSkGridListHardware.VScrollBar.BitmapCache = true;
            dSkGridListHardware.VScrollBar.Fillet = true;
            dSkGridListHardware.VScrollBar.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dSkGridListHardware.VScrollBar.LargeChange = 1000;
            dSkGridListHardware.VScrollBar.Location = new Point(643, 1);
            dSkGridListHardware.VScrollBar.Margin = new Padding(1);
            dSkGridListHardware.VScrollBar.Maximum = 10000;
            dSkGridListHardware.VScrollBar.Name = "";
            dSkGridListHardware.VScrollBar.ScrollBarPartitionWidth = new Padding(5);
            dSkGridListHardware.VScrollBar.Size = new Size(12, 344);
            dSkGridListHardware.VScrollBar.SmallChange = 500;
            dSkGridListHardware.VScrollBar.Visible = false;
            dSkGridListHardware.AcceptTask += new EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(DSkGridListHardware_AcceptTask);
            dSkLabelHardware.Font = new Font("微软雅黑", 12f);
            dSkLabelHardware.Location = new Point(9, 14);
            dSkLabelHardware.Name = "dSkLabelHardware";
            dSkLabelHardware.Size = new Size(59, 24);
            dSkLabelHardware.TabIndex = 7;
            dSkLabelHardware.Text = "参数组:";
            dSkButtonReStore.AdaptImage = true;
            dSkButtonReStore.BaseColor = Color.FromArgb(254, 183, 19);
            dSkButtonReStore.ButtonBorderColor = Color.FromArgb(254, 183, 19);
            dSkButtonReStore.ButtonBorderWidth = 1;
            dSkButtonReStore.DialogResult = DialogResult.None;
            dSkButtonReStore.Font = new Font("微软雅黑", 12f);
            dSkButtonReStore.ForeColor = Color.White;
            dSkButtonReStore.HoverColor = Color.Empty;
            dSkButtonReStore.HoverImage = null;
            dSkButtonReStore.Location = new Point(421, 12);
            dSkButtonReStore.Name = "dSkButtonReStore";
            dSkButtonReStore.NormalImage = null;
            dSkButtonReStore.PressColor = Color.Empty;
            dSkButtonReStore.PressedImage = null;
            dSkButtonReStore.Radius = 5;
            dSkButtonReStore.ShowButtonBorder = true;
            dSkButtonReStore.Size = new Size(108, 30);
            dSkButtonReStore.TabIndex = 4;
            dSkButtonReStore.Text = "重置";
            dSkButtonReStore.TextAlign = ContentAlignment.MiddleCenter;
            dSkButtonReStore.TextPadding = 0;
            dSkButtonReStore.Click += new EventHandler(DSkButtonReStore_Click);
            dSkButtonDelete.AdaptImage = true;
            dSkButtonDelete.BaseColor = Color.FromArgb(254, 86, 35);
            dSkButtonDelete.ButtonBorderColor = Color.FromArgb(254, 86, 35);
            dSkButtonDelete.ButtonBorderWidth = 1;
            dSkButtonDelete.DialogResult = DialogResult.None;
            dSkButtonDelete.Font = new Font("微软雅黑", 12f);
            dSkButtonDelete.ForeColor = Color.White;
            dSkButtonDelete.HoverColor = Color.Empty;
            dSkButtonDelete.HoverImage = null;
            dSkButtonDelete.Location = new Point(557, 12);
            dSkButtonDelete.Name = "dSkButtonDelete";
            dSkButtonDelete.NormalImage = null;
            dSkButtonDelete.PressColor = Color.Empty;
            dSkButtonDelete.PressedImage = null;
            dSkButtonDelete.Radius = 5;
            dSkButtonDelete.ShowButtonBorder = true;
            dSkButtonDelete.Size = new Size(108, 30);
            dSkButtonDelete.TabIndex = 5;
            dSkButtonDelete.Text = "删除";
            dSkButtonDelete.TextAlign = ContentAlignment.MiddleCenter;
            dSkButtonDelete.TextPadding = 0;
            dSkButtonDelete.Click += new EventHandler(DSkButtonDelete_Click);
            dSkButtonInsert.AdaptImage = true;
            dSkButtonInsert.BaseColor = Color.FromArgb(35, 159, 253);
            dSkButtonInsert.ButtonBorderColor = Color.FromArgb(35, 159, 253);
            dSkButtonInsert.ButtonBorderWidth = 1;
            dSkButtonInsert.DialogResult = DialogResult.None;
            dSkButtonInsert.Font = new Font("微软雅黑", 12f);
            dSkButtonInsert.ForeColor = Color.White;
            dSkButtonInsert.HoverColor = Color.Empty;
            dSkButtonInsert.HoverImage = null;
            dSkButtonInsert.Location = new Point(290, 12);
            dSkButtonInsert.Name = "dSkButtonInsert";
            dSkButtonInsert.NormalImage = null;
            dSkButtonInsert.PressColor = Color.Empty;
            dSkButtonInsert.PressedImage = null;
            dSkButtonInsert.Radius = 5;
            dSkButtonInsert.ShowButtonBorder = true;
            dSkButtonInsert.Size = new Size(108, 30);
            dSkButtonInsert.TabIndex = 6;
            dSkButtonInsert.Text = "添加";
            dSkButtonInsert.TextAlign = ContentAlignment.MiddleCenter;
            dSkButtonInsert.TextPadding = 0;
            dSkButtonInsert.Click += new EventHandler(DSkButtonInsert_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 20f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(800, 500);
            base.CloseBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            base.CloseBox.NormalColor = Color.White;
            base.CloseBox.Radius = 3;
            base.CloseBox.ToolTip = "关闭";
            base.Controls.Add(dSkTabControl);
            IsLayeredWindowForm = false;
            base.MaxBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            base.MaxBox.NormalColor = Color.White;
            base.MaxBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            base.MaxBox.Radius = 3;
            base.MaxBox.ToolTip = "最大化";
            base.MinBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            base.MinBox.NormalColor = Color.White;
            base.MinBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            base.MinBox.Radius = 3;
            base.MinBox.ToolTip = "最小化";
            base.MinimizeBox = false;
            base.Name = "ParametersSettingsForm";
            base.NormalBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            base.NormalBox.NormalColor = Color.White;
            base.NormalBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            base.NormalBox.Radius = 3;
            base.NormalBox.ToolTip = "还原";
            Text = "软件设置";
            base.Load += new EventHandler(ParametersSettingsForm_Load);
            dSkTabControl.ResumeLayout(false);
            dSkTabPageRoutine.ResumeLayout(false);
            dSkGroupBoxInformation.ResumeLayout(false);
            dSkGroupBoxInformation.PerformLayout();
            dSkGroupBoxLv2Code.ResumeLayout(false);
            dSkGroupBoxLv2Code.PerformLayout();
            dSkGroupBoxLv1Code.ResumeLayout(false);
            dSkGroupBoxLv1Code.PerformLayout();
            dSkTabPageDevices.ResumeLayout(false);
            dSkTabControlDevices.ResumeLayout(false);
            dSkTabPageControl.ResumeLayout(false);
            dSkTabPageSetting.ResumeLayout(false);
            dSkTabPageSetting.PerformLayout();
            ((ISupportInitialize)dSkGridListHardware).EndInit();
            base.ResumeLayout(false);
        }

        private IContainer components = null;

        /// <summary>
        /// When disposing, the component container is released if it exists, and then the base form
        /// disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DSkinTabControl dSkTabControl;
        private DSkinTabPage dSkTabPageRoutine;
        private DSkinTabPage dSkTabPageDevices;
        private DSkinGroupBox dSkGroupBoxLv1Code;
        private DSkinCheckBox dSkCheckBoxLv1CheckEnable;
        private DSkinLabel dSkLabelLv1CodeLength;
        private DSkinTextBox dSkTextBoxLv1ReplaceURL;
        private DSkinLabel dSkLabelLv1ReplaceURL;
        private DSkinNumericUpDown dSkNudLv1CodeLength;
        private DSkinGroupBox dSkGroupBoxLv2Code;
        private DSkinNumericUpDown dSkNudLv2CodeLength;
        private DSkinLabel dSkLabelLv2CodeLength;
        private DSkinTextBox dSkTextBoxLv2ReplaceURL;
        private DSkinLabel dSkLabelLv2ReplaceURL;
        private DSkinCheckBox dSkCheckBoxLv2CheckEnable;
        private DSkinGroupBox dSkGroupBoxInformation;
        private DSkinTextBox dSkTextBoxCompanyCode;
        private DSkinLabel dSkLabelCompanyCode;
        private DSkinTextBox dSkTextBoxLineCode;
        private DSkinLabel dSkLabelLineCode;
        private DSkinTextBox dSkTextBoxFactoryCode;
        private DSkinTextBox dSkTextBoxShopCode;
        private DSkinLabel dSkLabelFactoryCode;
        private DSkinLabel dSkLabelShopCode;
        private DSkinTextBox dSkTextBoxLv2SplitChar;
        private DSkinLabel dSkLabelLv2SplitChar;
        private DSkinTextBox dSkTextBoxLv1SplitChar;
        private DSkinLabel dSkLabelLv1SplitChar;
        private DSkinTabPage dSkTabPageSetting;
        private DSkinTabControl dSkTabControlDevices;
        private DSkinTabPage dSkTabPageControl;
        /// <summary>
        /// pcSBC and pcPLC are loaded in the constructor, and their saves replace PmSBC and PmPLC
        /// and set ReStartEnable.
        /// </summary>
        private ProtocolControl pcSBC;
        private ProtocolControl pcPLC;      
        private DSkinButton dSkButtonReStore;
        private DSkinButton dSkButtonDelete;
        private DSkinButton dSkButtonInsert;
        private DSkinLabel dSkLabelHardware;
        /// <summary>
        /// Its columns and rows are recreated on each group selection, and the "group" column at
        /// Cells[0] is the key that AcceptTask relies on.
        /// </summary>
        private DSkinGridList dSkGridListHardware;
        /// <summary>
        /// Its items mirror HardwareList index for index. Its typed Text is also read as the name
        /// of a new group when Insert is clicked.
        /// </summary>
        private DCSkinComboBox dSkComboBoxHardware;
    }
}
