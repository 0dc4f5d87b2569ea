using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;
using DSkin.Controls;
using System.Collections.Generic;
using System.Runtime.Hosting;
using MidaRel.Properties;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace MidaRel
{
    public partial class MainForm
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DSkin.Forms.SystemButton systemButton1 = new DSkin.Forms.SystemButton();
            DSkin.Forms.SystemButton systemButton3 = new DSkin.Forms.SystemButton();
            DSkin.Forms.SystemButton systemButton4 = new DSkin.Forms.SystemButton();
            this.tsmiMoreUserManage.Name = "tsmiMoreUserManage";
            this.tsmiMoreUserManage.Size = new System.Drawing.Size(124, 22);
            this.tsmiMoreUserManage.Text = "用户管理";
            this.tsmiMoreUserManage.Click += new System.EventHandler(this.TsmiMoreUserManage_Click);
            // 
            // tsmiMoreUpdates
            // 
            this.tsmiMoreUpdates.Image = global::MidaRel.Properties.Resources.MainForm_cmsMore_Updates;
            this.tsmiMoreUpdates.Name = "tsmiMoreUpdates";
            this.tsmiMoreUpdates.Size = new System.Drawing.Size(124, 22);
            this.tsmiMoreUpdates.Text = "检查更新";
            this.tsmiMoreUpdates.Click += new System.EventHandler(this.TsmiMoreUpdates_Click);
            // 
            // tsmiMoreDebug
            // 
            this.tsmiMoreDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMoreShowDebugLog});
            this.tsmiMoreDebug.Image = global::MidaRel.Properties.Resources.MainForm_cmsTray_Debug;
            this.tsmiMoreDebug.Name = "tsmiMoreDebug";
            this.tsmiMoreDebug.Size = new System.Drawing.Size(124, 22);
            this.tsmiMoreDebug.Text = "调试";
            this.tsmiMoreDebug.Visible = false;
            // 
            // tsmiMoreShowDebugLog
            // 
            this.tsmiMoreShowDebugLog.Image = global::MidaRel.Properties.Resources.MainForm_cmsTray_Debug_Logs;
            this.tsmiMoreShowDebugLog.Name = "tsmiMoreShowDebugLog";
            this.tsmiMoreShowDebugLog.Size = new System.Drawing.Size(133, 22);
            this.tsmiMoreShowDebugLog.Text = "调试日志...";
            this.tsmiMoreShowDebugLog.Click += new System.EventHandler(this.TsmiTrayShowDebugLog_Click);
            // 
            // tsmiMoreAbout
            // 
            this.tsmiMoreAbout.Image = global::MidaRel.Properties.Resources.MainForm_cmsTray_About;
            this.tsmiMoreAbout.Name = "tsmiMoreAbout";
            this.tsmiMoreAbout.Size = new System.Drawing.Size(124, 22);
            this.tsmiMoreAbout.Text = "关于";
            this.tsmiMoreAbout.Visible = false;
            this.tsmiMoreAbout.Click += new System.EventHandler(this.TsmiTrayAbout_Click);
            // 
            // dPanelColorOptions
            // 
            this.dPanelColorOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dPanelColorOptions.BackColor = System.Drawing.Color.Transparent;
            this.dPanelColorOptions.BackgroundImage = global::MidaRel.Properties.Resources.MainForm_ColorPanel;
            this.dPanelColorOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dPanelColorOptions.Controls.Add(this.dListBoxColorOptions);
            this.dPanelColorOptions.Location = new System.Drawing.Point(1141, 23);
            this.dPanelColorOptions.Name = "dPanelColorOptions";
            this.dPanelColorOptions.RightBottom = ((System.Drawing.Image)(resources.GetObject("dPanelColorOptions.RightBottom")));
            this.dPanelColorOptions.Size = new System.Drawing.Size(180, 5);
            this.dPanelColorOptions.TabIndex = 5;
            this.dPanelColorOptions.Text = "dSkinPanel6";
            this.dPanelColorOptions.Visible = false;
            // 
            // dListBoxColorOptions
            // 
            this.dListBoxColorOptions.BackColor = System.Drawing.Color.Transparent;
            this.dListBoxColorOptions.EnabledFloat = true;
            this.dListBoxColorOptions.Location = new System.Drawing.Point(16, 40);
            this.dListBoxColorOptions.Name = "dListBoxColorOptions";
            this.dListBoxColorOptions.ScrollBarWidth = 12;
            this.dListBoxColorOptions.Size = new System.Drawing.Size(152, 105);
            this.dListBoxColorOptions.TabIndex = 0;
            this.dListBoxColorOptions.Text = "dSkinListBox1";
            this.dListBoxColorOptions.Ulmul = true;
            this.dListBoxColorOptions.Value = ((double)(0));
            this.dListBoxColorOptions.ItemClick += this.DListBoxColorOptions_ItemClick;
            // 
            // MainForm
            // 
            this.AnimationType = DSkin.Forms.AnimationTypes.VScroll;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.BackgroundImage = global::MidaRel.Properties.Resources.MainForm_BackgroundImage;
            this.CaptionColor = System.Drawing.Color.White;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ClientSize = new System.Drawing.Size(1366, 768);
            this.CloseBox.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.CloseBox.NormalColor = System.Drawing.Color.White;
            this.CloseBox.Radius = 3;
            this.CloseBox.ToolTip = "关闭";
            this.Controls.Add(this.dPanelColorOptions);
            this.Controls.Add(this.dPanelMainPage);
            this.DrawIcon = false;
            this.Font = new System.Drawing.Font("宋体", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HaloColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.HaloSize = 1;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.MaxBox.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MaxBox.NormalColor = System.Drawing.Color.White;
            this.MaxBox.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MaxBox.Radius = 3;
            this.MaxBox.ToolTip = "最大化";
            this.MinBox.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MinBox.NormalColor = System.Drawing.Color.White;
            this.MinBox.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MinBox.Radius = 3;
            this.MinBox.ToolTip = "最小化";
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "MainForm";
            this.NormalBox.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NormalBox.NormalColor = System.Drawing.Color.White;
            this.NormalBox.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NormalBox.Radius = 3;
            this.NormalBox.ToolTip = "还原";
            this.Padding = new System.Windows.Forms.Padding(-3, 0, -3, -3);
            this.ShowShadow = true;
            systemButton1.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            systemButton1.Image = global::MidaRel.Properties.Resources.MainForm_MoreButton;
            systemButton1.Name = "More";
            systemButton1.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            systemButton1.Radius = 3;
            systemButton1.ToolTip = "更多";
            systemButton3.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            systemButton3.Image = global::MidaRel.Properties.Resources.MainForm_SkinButton;
            systemButton3.Name = "Skin";
            systemButton3.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            systemButton3.Radius = 3;
            systemButton3.ToolTip = "皮肤";
            systemButton4.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            systemButton4.Image = global::MidaRel.Properties.Resources.MainForm_BackButton;
            systemButton4.Name = "Logs";
            systemButton4.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            systemButton4.Radius = 3;
            systemButton4.ToolTip = "反馈";
            this.SystemButtons.Add(systemButton1);
            this.SystemButtons.Add(systemButton3);
            this.SystemButtons.Add(systemButton4);
            this.Text = "Main Page";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.SystemButtonMouseClick += new System.EventHandler<DSkin.Forms.SystemButtonMouseClickEventArgs>(this.MainForm_SystemButtonMouseClick);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.LocationChanged += new System.EventHandler(this.MainForm_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.dPanelMainPage.ResumeLayout(false);
            this.dTabControlMain.ResumeLayout(false);
            this.dTabPageDisplay.ResumeLayout(false);
            this.dPanelDisplay.ResumeLayout(false);
            this.dSkinTabControl1.ResumeLayout(false);
            this.dSkinTabPage1.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxCounter)).EndInit();
            this.dSkinTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv2Code)).EndInit();
            this.dSkinTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Lv2Data)).EndInit();
            this.dSkinTabPage11.ResumeLayout(false);
            this.dSkinPanel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data1)).EndInit();
            this.dSkinTabPage12.ResumeLayout(false);
            this.dSkinPanel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data2)).EndInit();
            this.dSkinTabPage13.ResumeLayout(false);
            this.dSkinPanel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data3)).EndInit();
            this.dSkinTabPage14.ResumeLayout(false);
            this.dSkinPanel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data4)).EndInit();
            this.dSkinTabPage15.ResumeLayout(false);
            this.dSkinPanel18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data5)).EndInit();
            this.dSkinTabPage16.ResumeLayout(false);
            this.dSkinPanel19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data6)).EndInit();
            this.dSkinPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxLogs)).EndInit();
            this.dSkinPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxTask)).EndInit();
            this.dTabPageSetting.ResumeLayout(false);
            this.dPanelSetting.ResumeLayout(false);
            this.dSkinTabControl3.ResumeLayout(false);
            this.dSkinTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListPlasmaBatch)).EndInit();
            this.dPanelTaskList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxPlasmaType.InnerListBox)).EndInit();
            this.dTabPageQuery.ResumeLayout(false);
            this.dPanelQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridListQuery)).EndInit();
            this.dPanelQueryOptions.ResumeLayout(false);
            this.dPanelQueryOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxGroupType.InnerListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxQueryType.InnerListBox)).EndInit();
            this.dTabPageOperation.ResumeLayout(false);
            this.dPanelOperation.ResumeLayout(false);
            this.dTabControlOperation.ResumeLayout(false);
            this.dSkinTabPage4.ResumeLayout(false);
            this.dSkinPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxRecord)).EndInit();
            this.dSkinPanel9.ResumeLayout(false);
            this.dSkinPanel3.ResumeLayout(false);
            this.dSkinPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxCheckType.InnerListBox)).EndInit();
            this.dSkinPanel10.ResumeLayout(false);
            this.dSkinPanel10.PerformLayout();
            this.cmsTray.ResumeLayout(false);
            this.cmsMore.ResumeLayout(false);
            this.dPanelColorOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxColorOptions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
