/*
 * Runs the settings dialog for the ISY controller. It has a Configuration tab with the account,
 * connection and count details, a Control/Status tab listing devices, scenes and programs with
 * command buttons, and a Log tab. On Load it fills the list from the static isy.isy_node
 * collection, counts rows by category and fills the configuration labels. It then loads the
 * existing log text, sorts the list by ID, and only then subscribes to logger and node events.
 * Those events keep the rows and the three counters current after renames, adds, deletes and
 * status updates. Commands leave as '~'-separated strings through the plug-in's doCommand with
 * "internal" as the second argument. Sorting uses the nested ListComparer, which is rebuilt on
 * every column click.
 */
#define TRACE

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Timer = System.Threading.Timer;
using System.ServiceModel;

namespace FENVEZA
{
    public class IsySettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Disposing the components container also releases the context menu, because
        /// InitializeComponent created it with that container as owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        //Form overrides dispose to clean up the component list.
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Button Cancel_Button;
        internal System.Windows.Forms.Button Apply_Button;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        internal System.Windows.Forms.Button button1;
        internal System.Windows.Forms.Button button2;
        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Label ConnectionStatus;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label num_scenes;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.Label DescriptionURL;
        internal System.Windows.Forms.Label EventURL;
        internal System.Windows.Forms.Label ControlURL;
        internal System.Windows.Forms.LinkLabel ManufacturerURL;
        internal System.Windows.Forms.Label num_devices;
        internal System.Windows.Forms.Label ScnCntLbl;
        internal System.Windows.Forms.Label DevCountLbl;
        internal System.Windows.Forms.Label Version;
        internal System.Windows.Forms.Label title_text;
        internal System.Windows.Forms.TextBox PasswordTB;
        internal System.Windows.Forms.TextBox UserNameTB;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.Button SendFastOff;
        internal System.Windows.Forms.Button SendFastOn;
        internal System.Windows.Forms.Button SendOff;
        internal System.Windows.Forms.Button SendOn;
        /// <summary>
        /// The rows have seven columns, by index: 0 ID, 1 Device / Scene name, 2 Address, 3 Group,
        /// 4 Status, 5 OnLevel, 6 Ramp Rate. The handlers below read and write subitems by these
        /// fixed indexes, so reordering the columns would make them use the wrong cells.
        /// </summary>
        internal System.Windows.Forms.ListView lstGroups;
        internal System.Windows.Forms.ColumnHeader Scene;
        internal System.Windows.Forms.ColumnHeader Address;
        internal System.Windows.Forms.ColumnHeader Group;
        internal System.Windows.Forms.ColumnHeader Status;
        internal System.Windows.Forms.ColumnHeader OnLevel;
        internal System.Windows.Forms.ColumnHeader RampRate;
        internal System.Windows.Forms.TabPage TabPage3;
        internal System.Windows.Forms.Button Save;
        internal System.Windows.Forms.CheckBox LogEnabled;
        internal System.Windows.Forms.Button clear;
        internal System.Windows.Forms.ListBox LogLB;
        internal System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.TextBox IPAddressTB;
        internal System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip DeviceContextMenu;
        private System.Windows.Forms.ToolStripMenuItem deviceConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceControlToolStripMenuItem;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label num_programs;
        internal System.Windows.Forms.Label isy_manufacturer;
        internal System.Windows.Forms.Label isy_model;
        private System.Windows.Forms.ColumnHeader ID;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// The item order Error, Warning, Notice, Debug gives indexes 0 to 3. These are the same
        /// numbers as the ERROR to DEBUG fields, and the index is stored straight into
        /// isy_logger.Level.
        /// </summary>
        internal System.Windows.Forms.ComboBox LevelcomboBox;
        internal System.Windows.Forms.Button SendDim;
        internal System.Windows.Forms.Button SendBright;
        private System.Windows.Forms.TextBox textBox1;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsySettings));
            this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.Apply_Button = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.isy_model = new System.Windows.Forms.Label();
            this.isy_manufacturer = new System.Windows.Forms.Label();
            this.DescriptionURL = new System.Windows.Forms.Label();
            this.EventURL = new System.Windows.Forms.Label();
            this.ControlURL = new System.Windows.Forms.Label();
            this.ManufacturerURL = new System.Windows.Forms.LinkLabel();
            this.num_programs = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.IPAddressTB = new System.Windows.Forms.TextBox();
            this.ConnectionStatus = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.num_scenes = new System.Windows.Forms.Label();
            this.num_devices = new System.Windows.Forms.Label();
            this.ScnCntLbl = new System.Windows.Forms.Label();
            this.DevCountLbl = new System.Windows.Forms.Label();
            this.Version = new System.Windows.Forms.Label();
            this.title_text = new System.Windows.Forms.Label();
            this.PasswordTB = new System.Windows.Forms.TextBox();
            this.UserNameTB = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.SendDim = new System.Windows.Forms.Button();
            this.SendBright = new System.Windows.Forms.Button();
            this.SendFastOff = new System.Windows.Forms.Button();
            this.SendFastOn = new System.Windows.Forms.Button();
            this.SendOff = new System.Windows.Forms.Button();
            this.SendOn = new System.Windows.Forms.Button();
            this.lstGroups = new System.Windows.Forms.ListView();
            this.ID = new System.Windows.Forms.ColumnHeader();
            this.Scene = new System.Windows.Forms.ColumnHeader();
            this.Address = new System.Windows.Forms.ColumnHeader();
            this.Group = new System.Windows.Forms.ColumnHeader();
            this.Status = new System.Windows.Forms.ColumnHeader();
            this.OnLevel = new System.Windows.Forms.ColumnHeader();
            this.RampRate = new System.Windows.Forms.ColumnHeader();
            this.DeviceContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deviceConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.LevelcomboBox = new System.Windows.Forms.ComboBox();
            this.Save = new System.Windows.Forms.Button();
            this.LogEnabled = new System.Windows.Forms.CheckBox();
            this.clear = new System.Windows.Forms.Button();
            this.LogLB = new System.Windows.Forms.ListBox();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.TableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.TabControl1.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.TabPage2.SuspendLayout();
            this.DeviceContextMenu.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TableLayoutPanel1.ColumnCount = 2;
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.05479F));
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.94521F));
            this.TableLayoutPanel1.Controls.Add(this.Cancel_Button, 1, 0);
            this.TableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 1;
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.TableLayoutPanel1.TabIndex = 0;
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Location = new System.Drawing.Point(119, 38);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(65, 23);
            this.Cancel_Button.TabIndex = 9;
            this.Cancel_Button.Text = "Close";
            // 
            // Apply_Button
            // 
            this.Apply_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Apply_Button.Location = new System.Drawing.Point(4, 3);
            this.Apply_Button.Name = "Apply_Button";
            this.Apply_Button.Size = new System.Drawing.Size(67, 23);
            this.Apply_Button.TabIndex = 8;
            this.Apply_Button.Text = "Apply";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.05479F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.94521F));
            this.tableLayoutPanel2.Controls.Add(this.button1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.button2, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(494, 443);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(152, 36);
            this.tableLayoutPanel2.TabIndex = 22;
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(83, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(65, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "Close";
            this.button1.Click += new System.EventHandler(this.Cancel_Button_Click);
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button2.Location = new System.Drawing.Point(6, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(67, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "Apply";
            this.button2.Click += new System.EventHandler(this.Apply_Button_Click);
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Controls.Add(this.TabPage3);
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Location = new System.Drawing.Point(12, 12);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(634, 425);
            this.TabControl1.TabIndex = 21;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.GroupBox1);
            this.TabPage1.Controls.Add(this.num_programs);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.pictureBox1);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.IPAddressTB);
            this.TabPage1.Controls.Add(this.ConnectionStatus);
            this.TabPage1.Controls.Add(this.Label3);
            this.TabPage1.Controls.Add(this.num_scenes);
            this.TabPage1.Controls.Add(this.num_devices);
            this.TabPage1.Controls.Add(this.ScnCntLbl);
            this.TabPage1.Controls.Add(this.DevCountLbl);
            this.TabPage1.Controls.Add(this.Version);
            this.TabPage1.Controls.Add(this.title_text);
            this.TabPage1.Controls.Add(this.PasswordTB);
            this.TabPage1.Controls.Add(this.UserNameTB);
            this.TabPage1.Controls.Add(this.Label2);
            this.TabPage1.Controls.Add(this.Label1);
            this.TabPage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage1.Size = new System.Drawing.Size(626, 399);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Configuration";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.isy_model);
            this.GroupBox1.Controls.Add(this.isy_manufacturer);
            this.GroupBox1.Controls.Add(this.DescriptionURL);
            this.GroupBox1.Controls.Add(this.EventURL);
            this.GroupBox1.Controls.Add(this.ControlURL);
            this.GroupBox1.Controls.Add(this.ManufacturerURL);
            this.GroupBox1.Location = new System.Drawing.Point(278, 129);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(327, 158);
            this.GroupBox1.TabIndex = 39;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "ISY Info";
            // 
            // isy_model
            // 
            this.isy_model.AutoSize = true;
            this.isy_model.Location = new System.Drawing.Point(22, 33);
            this.isy_model.Name = "isy_model";
            this.isy_model.Size = new System.Drawing.Size(36, 13);
            this.isy_model.TabIndex = 39;
            this.isy_model.Text = "Model";
            // 
            // isy_manufacturer
            // 
            this.isy_manufacturer.AutoSize = true;
            this.isy_manufacturer.Location = new System.Drawing.Point(22, 17);
            this.isy_manufacturer.Name = "isy_manufacturer";
            this.isy_manufacturer.Size = new System.Drawing.Size(70, 13);
            this.isy_manufacturer.TabIndex = 38;
            this.isy_manufacturer.Text = "Manufacturer";
            // 
            // DescriptionURL
            // 
            this.DescriptionURL.AutoSize = true;
            this.DescriptionURL.Location = new System.Drawing.Point(22, 61);
            this.DescriptionURL.Name = "DescriptionURL";
            this.DescriptionURL.Size = new System.Drawing.Size(85, 13);
            this.DescriptionURL.TabIndex = 34;
            this.DescriptionURL.Text = "Description URL";
            // 
            // EventURL
            // 
            this.EventURL.AutoSize = true;
            this.EventURL.Location = new System.Drawing.Point(22, 97);
            this.EventURL.Name = "EventURL";
            this.EventURL.Size = new System.Drawing.Size(60, 13);
            this.EventURL.TabIndex = 37;
            this.EventURL.Text = "Event URL";
            // 
            // ControlURL
            // 
            this.ControlURL.AutoSize = true;
            this.ControlURL.Location = new System.Drawing.Point(22, 78);
            this.ControlURL.Name = "ControlURL";
            this.ControlURL.Size = new System.Drawing.Size(65, 13);
            this.ControlURL.TabIndex = 36;
            this.ControlURL.Text = "Control URL";
            // 
            // ManufacturerURL
            // 
            this.ManufacturerURL.AutoSize = true;
            this.ManufacturerURL.Location = new System.Drawing.Point(22, 120);
            this.ManufacturerURL.Name = "ManufacturerURL";
            this.ManufacturerURL.Size = new System.Drawing.Size(38, 13);
            this.ManufacturerURL.TabIndex = 33;
            this.ManufacturerURL.TabStop = true;
            this.ManufacturerURL.Text = "http://";
            // 
            // num_programs
            // 
            this.num_programs.AutoSize = true;
            this.num_programs.Location = new System.Drawing.Point(169, 299);
            this.num_programs.Name = "num_programs";
            this.num_programs.Size = new System.Drawing.Size(13, 13);
            this.num_programs.TabIndex = 49;
            this.num_programs.Text = "1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 299);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(139, 13);
            this.label6.TabIndex = 48;
            this.label6.Text = "Number  of Programs Found";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(96, 96);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(111, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(204, 13);
            this.label5.TabIndex = 46;
            this.label5.Text = "Copyright (C) 2008, 2009, Sam Sample";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 184);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 45;
            this.label4.Text = "IP Address";
            // 
            // IPAddressTB
            // 
            this.IPAddressTB.Location = new System.Drawing.Point(90, 181);
            this.IPAddressTB.MaxLength = 16;
            this.IPAddressTB.Name = "IPAddressTB";
            this.IPAddressTB.Size = new System.Drawing.Size(114, 20);
            this.IPAddressTB.TabIndex = 44;
            // 
            // ConnectionStatus
            // 
            this.ConnectionStatus.AutoSize = true;
            this.ConnectionStatus.Location = new System.Drawing.Point(161, 225);
            this.ConnectionStatus.Name = "ConnectionStatus";
            this.ConnectionStatus.Size = new System.Drawing.Size(73, 13);
            this.ConnectionStatus.TabIndex = 42;
            this.ConnectionStatus.Text = "Disconnected";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(24, 225);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(117, 13);
            this.Label3.TabIndex = 41;
            this.Label3.Text = "ISY Connection Status:";
            // 
            // num_scenes
            // 
            this.num_scenes.AutoSize = true;
            this.num_scenes.Location = new System.Drawing.Point(169, 274);
            this.num_scenes.Name = "num_scenes";
            this.num_scenes.Size = new System.Drawing.Size(13, 13);
            this.num_scenes.TabIndex = 40;
            this.num_scenes.Text = "1";
            // 
            // num_devices
            // 
            this.num_devices.AutoSize = true;
            this.num_devices.Location = new System.Drawing.Point(169, 251);
            this.num_devices.Name = "num_devices";
            this.num_devices.Size = new System.Drawing.Size(13, 13);
            this.num_devices.TabIndex = 38;
            this.num_devices.Text = "1";
            // 
            // ScnCntLbl
            // 
            this.ScnCntLbl.AutoSize = true;
            this.ScnCntLbl.Location = new System.Drawing.Point(24, 274);
            this.ScnCntLbl.Name = "ScnCntLbl";
            this.ScnCntLbl.Size = new System.Drawing.Size(131, 13);
            this.ScnCntLbl.TabIndex = 32;
            this.ScnCntLbl.Text = "Number  of Scenes Found";
            // 
            // DevCountLbl
            // 
            this.DevCountLbl.AutoSize = true;
            this.DevCountLbl.Location = new System.Drawing.Point(24, 251);
            this.DevCountLbl.Name = "DevCountLbl";
            this.DevCountLbl.Size = new System.Drawing.Size(131, 13);
            this.DevCountLbl.TabIndex = 31;
            this.DevCountLbl.Text = "Number of Devices Found";
            // 
            // Version
            // 
            this.Version.AutoSize = true;
            this.Version.Location = new System.Drawing.Point(111, 68);
            this.Version.Name = "Version";
            this.Version.Size = new System.Drawing.Size(42, 13);
            this.Version.TabIndex = 30;
            this.Version.Text = "Version";
            // 
            // title_text
            // 
            this.title_text.AutoSize = true;
            this.title_text.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title_text.Location = new System.Drawing.Point(111, 33);
            this.title_text.Name = "title_text";
            this.title_text.Size = new System.Drawing.Size(216, 17);
            this.title_text.TabIndex = 29;
            this.title_text.Text = "FENVEZA  Plug-in Configuration";
            // 
            // PasswordTB
            // 
            this.PasswordTB.Location = new System.Drawing.Point(90, 155);
            this.PasswordTB.MaxLength = 35;
            this.PasswordTB.Name = "PasswordTB";
            this.PasswordTB.PasswordChar = '*';
            this.PasswordTB.Size = new System.Drawing.Size(114, 20);
            this.PasswordTB.TabIndex = 21;
            // 
            // UserNameTB
            // 
            this.UserNameTB.Location = new System.Drawing.Point(90, 129);
            this.UserNameTB.MaxLength = 35;
            this.UserNameTB.Name = "UserNameTB";
            this.UserNameTB.Size = new System.Drawing.Size(114, 20);
            this.UserNameTB.TabIndex = 19;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(24, 158);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(53, 13);
            this.Label2.TabIndex = 22;
            this.Label2.Text = "Password";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(24, 132);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(60, 13);
            this.Label1.TabIndex = 20;
            this.Label1.Text = "User Name";
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.SendDim);
            this.TabPage2.Controls.Add(this.SendBright);
            this.TabPage2.Controls.Add(this.SendFastOff);
            this.TabPage2.Controls.Add(this.SendFastOn);
            this.TabPage2.Controls.Add(this.SendOff);
            this.TabPage2.Controls.Add(this.SendOn);
            this.TabPage2.Controls.Add(this.lstGroups);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage2.Size = new System.Drawing.Size(626, 399);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Control/Status";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // SendDim
            // 
            this.SendDim.Location = new System.Drawing.Point(530, 359);
            this.SendDim.Name = "SendDim";
            this.SendDim.Size = new System.Drawing.Size(75, 23);
            this.SendDim.TabIndex = 43;
            this.SendDim.Text = "Dim";
            this.SendDim.UseVisualStyleBackColor = true;
            this.SendDim.Click += new System.EventHandler(this.SendDim_Click);
            // 
            // SendBright
            // 
            this.SendBright.Location = new System.Drawing.Point(426, 359);
            this.SendBright.Name = "SendBright";
            this.SendBright.Size = new System.Drawing.Size(75, 23);
            this.SendBright.TabIndex = 42;
            this.SendBright.Text = "Bright";
            this.SendBright.UseVisualStyleBackColor = true;
            this.SendBright.Click += new System.EventHandler(this.SendBright_Click);
            // 
            // SendFastOff
            // 
            this.SendFastOff.Location = new System.Drawing.Point(324, 359);
            this.SendFastOff.Name = "SendFastOff";
            this.SendFastOff.Size = new System.Drawing.Size(75, 23);
            this.SendFastOff.TabIndex = 41;
            this.SendFastOff.Text = "Fast Off";
            this.SendFastOff.UseVisualStyleBackColor = true;
            this.SendFastOff.Click += new System.EventHandler(this.SendFastOff_Click);
            // 
            // SendFastOn
            // 
            this.SendFastOn.Location = new System.Drawing.Point(221, 359);
            this.SendFastOn.Name = "SendFastOn";
            this.SendFastOn.Size = new System.Drawing.Size(75, 23);
            this.SendFastOn.TabIndex = 40;
            this.SendFastOn.Text = "Fast On";
            this.SendFastOn.UseVisualStyleBackColor = true;
            this.SendFastOn.Click += new System.EventHandler(this.SendFastOn_Click);
            // 
            // SendOff
            // 
            this.SendOff.Location = new System.Drawing.Point(119, 359);
            this.SendOff.Name = "SendOff";
            this.SendOff.Size = new System.Drawing.Size(75, 23);
            this.SendOff.TabIndex = 39;
            this.SendOff.Text = "Off";
            this.SendOff.UseVisualStyleBackColor = true;
            this.SendOff.Click += new System.EventHandler(this.SendOff_Click);
            // 
            // SendOn
            // 
            this.SendOn.Location = new System.Drawing.Point(15, 359);
            this.SendOn.Name = "SendOn";
            this.SendOn.Size = new System.Drawing.Size(75, 23);
            this.SendOn.TabIndex = 38;
            this.SendOn.Text = "On";
            this.SendOn.UseVisualStyleBackColor = true;
            this.SendOn.Click += new System.EventHandler(this.SendOn_Click);
            // 
            // lstGroups
            // 
            this.lstGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ID,
            this.Scene,
            this.Address,
            this.Group,
            this.Status,
            this.OnLevel,
            this.RampRate});
            this.lstGroups.ContextMenuStrip = this.DeviceContextMenu;
            this.lstGroups.FullRowSelect = true;
            this.lstGroups.GridLines = true;
            this.lstGroups.HideSelection = false;
            this.lstGroups.Location = new System.Drawing.Point(14, 17);
            this.lstGroups.Name = "lstGroups";
            this.lstGroups.Size = new System.Drawing.Size(591, 326);
            this.lstGroups.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstGroups.TabIndex = 36;
            this.lstGroups.UseCompatibleStateImageBehavior = false;
            this.lstGroups.View = System.Windows.Forms.View.Details;
            this.lstGroups.SelectedIndexChanged += new System.EventHandler(this.lstGroups_SelectedIndexChanged);
            this.lstGroups.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.IsySettings_ColumnClick);
            // 
            // ID
            // 
            this.ID.Text = "ID";
            // 
            // Scene
            // 
            this.Scene.Text = "Device / Scene";
            this.Scene.Width = 190;
            // 
            // Address
            // 
            this.Address.Text = "Address";
            this.Address.Width = 68;
            // 
            // Group
            // 
            this.Group.Text = "Group";
            // 
            // Status
            // 
            this.Status.Text = "Status";
            // 
            // OnLevel
            // 
            this.OnLevel.Text = "OnLevel";
            // 
            // RampRate
            // 
            this.RampRate.Text = "Ramp Rate";
            this.RampRate.Width = 71;
            // 
            // DeviceContextMenu
            // 
            this.DeviceContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceConfigToolStripMenuItem,
            this.deviceControlToolStripMenuItem});
            this.DeviceContextMenu.Name = "contextMenuStrip1";
            this.DeviceContextMenu.Size = new System.Drawing.Size(168, 48);
            this.DeviceContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DeviceContextMenu_ItemClicked);
            this.DeviceContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.DeviceContextMenu_Opening);
            // 
            // deviceConfigToolStripMenuItem
            // 
            this.deviceConfigToolStripMenuItem.Name = "deviceConfigToolStripMenuItem";
            this.deviceConfigToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.deviceConfigToolStripMenuItem.Text = "Device Config...";
            this.deviceConfigToolStripMenuItem.Click += new System.EventHandler(this.deviceConfigToolStripMenuItem_Click);
            // 
            // deviceControlToolStripMenuItem
            // 
            this.deviceControlToolStripMenuItem.Name = "deviceControlToolStripMenuItem";
            this.deviceControlToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.deviceControlToolStripMenuItem.Text = "Device Control...";
            this.deviceControlToolStripMenuItem.Click += new System.EventHandler(this.deviceControlToolStripMenuItem_Click);
            // 
            // TabPage3
            // 
            this.TabPage3.Controls.Add(this.label7);
            this.TabPage3.Controls.Add(this.LevelcomboBox);
            this.TabPage3.Controls.Add(this.Save);
            this.TabPage3.Controls.Add(this.LogEnabled);
            this.TabPage3.Controls.Add(this.clear);
            this.TabPage3.Controls.Add(this.LogLB);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(626, 399);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Log";
            this.TabPage3.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(175, 374);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 13);
            this.label7.TabIndex = 44;
            this.label7.Text = "Log Level";
            // 
            // LevelcomboBox
            // 
            this.LevelcomboBox.FormattingEnabled = true;
            this.LevelcomboBox.Items.AddRange(new object[] {
            "Error",
            "Warning",
            "Notice",
            "Debug"});
            this.LevelcomboBox.Location = new System.Drawing.Point(235, 368);
            this.LevelcomboBox.Name = "LevelcomboBox";
            this.LevelcomboBox.Size = new System.Drawing.Size(121, 21);
            this.LevelcomboBox.TabIndex = 43;
            this.LevelcomboBox.SelectedIndexChanged += new System.EventHandler(this.LevelcomboBox_SelectedIndexChanged);
            // 
            // Save
            // 
            this.Save.Location = new System.Drawing.Point(449, 364);
            this.Save.Name = "Save";
            this.Save.Size = new System.Drawing.Size(75, 23);
            this.Save.TabIndex = 5;
            this.Save.Text = "Save Log";
            this.Save.UseVisualStyleBackColor = true;
            this.Save.Click += new System.EventHandler(this.save_Click);
            // 
            // LogEnabled
            // 
            this.LogEnabled.AutoSize = true;
            this.LogEnabled.Location = new System.Drawing.Point(4, 370);
            this.LogEnabled.Name = "LogEnabled";
            this.LogEnabled.Size = new System.Drawing.Size(86, 17);
            this.LogEnabled.TabIndex = 4;
            this.LogEnabled.Text = "Log Enabled";
            this.LogEnabled.UseVisualStyleBackColor = true;
            this.LogEnabled.CheckedChanged += new System.EventHandler(this.LogEnabled_CheckedChanged);
            // 
            // clear
            // 
            this.clear.Location = new System.Drawing.Point(530, 364);
            this.clear.Name = "clear";
            this.clear.Size = new System.Drawing.Size(75, 23);
            this.clear.TabIndex = 3;
            this.clear.Text = "Clear Log";
            this.clear.UseVisualStyleBackColor = true;
            this.clear.UseWaitCursor = true;
            this.clear.Click += new System.EventHandler(this.clear_Click);
            // 
            // LogLB
            // 
            this.LogLB.FormattingEnabled = true;
            this.LogLB.Location = new System.Drawing.Point(3, 3);
            this.LogLB.Name = "LogLB";
            this.LogLB.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.LogLB.Size = new System.Drawing.Size(602, 355);
            this.LogLB.TabIndex = 2;
            // 
            // SaveFileDialog1
            // 
            this.SaveFileDialog1.Filter = "ISY Logs|*.log|All files|*.*";
            this.SaveFileDialog1.Title = "ISY Plug-in Save Log";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(60, 451);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(150, 20);
            this.textBox1.TabIndex = 23;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // IsySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 491);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.TabControl1);
            this.Name = "IsySettings";
            this.Text = "MLISYi Settings";
            this.Load += new System.EventHandler(this.IsySettings_Load);
            this.TableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.TabControl1.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.TabPage2.ResumeLayout(false);
            this.DeviceContextMenu.ResumeLayout(false);
            this.TabPage3.ResumeLayout(false);
            this.TabPage3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        public string isy_settings_descURL;
        /// <summary>
        /// The plug-in that receives every command from this form and supplies the numeric IDs
        /// shown in column 0.
        /// </summary>
        public plugin isy_plugin;
        /// <summary>
        /// The controller object passed in at construction. It supplies the labels, the node lookup
        /// by address, and the three events this form subscribes to on Load.
        /// </summary>
        isy m_isy_info;
        /// <summary>
        /// Level numbers passed to isy_logger.WriteEntry. They match the indexes of LevelcomboBox
        /// items, so the level chosen there and these constants use one scale.
        /// </summary>
        static uint ERROR = 0;
        static uint WARNING = 1;
        static uint NOTICE = 2;
        static uint DEBUG = 3;

        /// <summary>
        /// Running counts of list rows. Programs and scenes have their own counters, and every
        /// other category counts as a device. Load, HandleUpdate and HandleChange all change them,
        /// and the labels on the Configuration tab show them.
        /// </summary>
        int m_devcnt = 0;
        int m_scncnt = 0;
        int m_prgcnt = 0;
        /// <summary>
        /// The references are only stored here. Nothing reads them until Load fires, so the form
        /// must be built before any node or logger events can reach it.
        /// </summary>
        internal IsySettings(ref isy isy_info, plugin parent)
        {
            this.isy_plugin = parent;
            this.m_isy_info = isy_info;

            InitializeComponent();
        }

        /// <summary>
        /// Copies the controller's descriptive fields and the three counters into the Configuration
        /// tab. The model label joins the model name and model number with "  FW:" between them. It
        /// is called after the rows are counted on Load and again on every status change event.
        /// </summary>
        void SetupConfigTab()
        {
            isy_manufacturer.Text = m_isy_info.Manufacturer;
            isy_model.Text = m_isy_info.ModelName + "  FW:" + m_isy_info.ModelNumber;
            ManufacturerURL.Text = m_isy_info.ManufacturerUrl;
            DescriptionURL.Text = m_isy_info.DescriptionURL;
            ControlURL.Text = m_isy_info.ControlURL;
            EventURL.Text = m_isy_info.EventURL;
            num_devices.Text = m_devcnt.ToString();
            num_scenes.Text = m_scncnt.ToString();
            num_programs.Text = m_prgcnt.ToString();
            // The connection state picks both the text and its color, green for connected and red
            // otherwise, so both always change together.
            if (m_isy_info.ConnectionStatus())
            {
                ConnectionStatus.Text = "Connected";
                ConnectionStatus.ForeColor = System.Drawing.Color.Green;
            } 
            else
            {
                ConnectionStatus.Text = "Disconnected";
                ConnectionStatus.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Wired to the Apply button at the bottom right. With user "u", password "p" and address
        /// "h", the command sent is "SetAccount~u~p~h"; a '~' typed inside a field would add an
        /// extra separator. Initialize runs only after the account command has been handed to the
        /// plug-in.
        /// </summary>
        private void Apply_Button_Click(System.Object sender, System.EventArgs e)
        {
            isy_logger.WriteEntry(NOTICE, "New ISY Credentials Applied.");

            isy_plugin.doCommand("SetAccount~" + UserNameTB.Text + "~" + PasswordTB.Text + "~" + IPAddressTB.Text, "internal");
            isy_logger.WriteEntry(NOTICE, "Initialize ISY with new Creditials.");
            m_isy_info.Initialize();
            m_isy_info.ConnectionStatus(5);
        }

        /// <summary>
        /// Wired to the Close button. It hides the form rather than closing it, so the instance and
        /// its event subscriptions stay alive.
        /// </summary>
        private void Cancel_Button_Click(System.Object sender, System.EventArgs e)
        {
            this.Hide();
        }

        private void lstNodes_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Re-marks the first selected row as selected and focused, and moves keyboard focus to the
        /// list so the arrow keys continue from that row.
        /// </summary>
        private void lstGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                int index = lstGroups.SelectedIndices[0];

                lstGroups.Items[index].Selected = true;
                lstGroups.Items[index].Focused = true;
                lstGroups.Select();
            }
        }

        private void lstGroups_DblClicked(object sender, MouseEventArgs e)
        {
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                int index = lstGroups.SelectedIndices[0];
            }
        }

        /// <summary>
        /// Each command button does nothing when no row is selected. Otherwise it takes the address
        /// from column 2 of the first selected row and sends "&lt;address&gt;~DON"; the Off, Fast
        /// On, Fast Off, Bright and Dim handlers below differ only in the code after the '~'.
        /// </summary>
        private void SendOn_Click(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string address = lstGroups.SelectedItems[0].SubItems[2].Text;

                isy_plugin.doCommand(address + "~DON", "internal");
            }
        }

        /// <summary>
        /// Same pattern as SendOn_Click, sending DOF.
        /// </summary>
        private void SendOff_Click(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string address = lstGroups.SelectedItems[0].SubItems[2].Text;

                isy_plugin.doCommand(address + "~DOF", "internal");
            }
        }

        /// <summary>
        /// Same pattern, sending DFON.
        /// </summary>
        private void SendFastOn_Click(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string address = lstGroups.SelectedItems[0].SubItems[2].Text;

                isy_plugin.doCommand(address + "~DFON", "internal");
            }
        }

        /// <summary>
        /// Same pattern, sending DFOF.
        /// </summary>
        private void SendFastOff_Click(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string address = lstGroups.SelectedItems[0].SubItems[2].Text;

                isy_plugin.doCommand(address + "~DFOF", "internal");
            }
        }

        /// <summary>
        /// Same pattern, sending BRT.
        /// </summary>
        private void SendBright_Click(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string address = lstGroups.SelectedItems[0].SubItems[2].Text;

                isy_plugin.doCommand(address + "~BRT", "internal");
            }
        }

        /// <summary>
        /// Same pattern, sending DIM.
        /// </summary>
        private void SendDim_Click(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string address = lstGroups.SelectedItems[0].SubItems[2].Text;

                isy_plugin.doCommand(address + "~DIM", "internal");
            }
        }

        private void GetStatus_Click(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Clears the logger's stored text and the list box together, so a later Load does not
        /// bring the cleared entries back.
        /// </summary>
        private void clear_Click(System.Object sender, System.EventArgs e)
        {
            isy_logger.Clear();
            LogLB.Items.Clear();
        }

        private void save_Click(System.Object sender, System.EventArgs e)
        {
            // A cancelled dialog gives an empty file name, so nothing is saved.
            string logname = SaveFileDialog1.ShowDialog() == DialogResult.OK ? SaveFileDialog1.FileName : "";
            if (logname != "") 
            {
                // Writes the logger's own content, not the rows of the list box, to the chosen
                // file.
                isy_logger.Save(logname);
            }
        }

        /// <summary>
        /// Sets up every tab from current state. Event subscriptions are added last so the handlers
        /// always find a filled list and counted rows.
        /// </summary>
        private void IsySettings_Load(object sender, EventArgs e)
        {
            UserNameTB.Text = m_isy_info.Username;
            PasswordTB.Text = m_isy_info.Password;
            IPAddressTB.Text = m_isy_info.IPAddr;

            /* Load the group/scene view with current data. */
            if (isy.isy_node.Count > 0) 
            {
                // Each node's ID comes from the plug-in, looked up by address, and is written back
                // onto the node. The subitems are added in the column order that the other
                // handlers index into.
                foreach (node n in isy.isy_node) 
                {
                    int id = isy_plugin.GetID(n.Address);
                    n.ID = id;
                    System.Windows.Forms.ListViewItem item = lstGroups.Items.Add(id.ToString());
                    item.SubItems.Add(n.Name);
                    item.SubItems.Add(n.Address);
                    item.SubItems.Add(n.Group);
                    item.SubItems.Add(n.ToString());
                    item.SubItems.Add(n.OnLevelStr);
                    item.SubItems.Add(n.RampRateStr);
                    if (n.Category == node.insteon_type_t.TYPE_PROGRAM) 
                    {
                        m_prgcnt++;
                    } 
                    else if (n.Category == node.insteon_type_t.TYPE_SCENE) 
                    {
                        m_scncnt++;
                    } 
                    else 
                    {
                        m_devcnt++;
                    }
                }
            }

            // Version and build date come from static members of the plugin type, not from the
            // instance.
            Version.Text = plugin.Version + "   " + plugin.BuildDate;

            // Runs after the loop so the count labels show the totals just computed rather than
            // their design-time value of 1.
            SetupConfigTab();

            // Setting Checked raises LogEnabled_CheckedChanged, which writes the same value back
            // to the logger.
            LogEnabled.Checked = isy_logger.Enabled;
            try 
            {
                // Setting SelectedIndex raises LevelcomboBox_SelectedIndexChanged. A stored level
                // outside 0 to 3, other than -1, makes the setter throw, which lands in the catch
                // below.
                LevelcomboBox.SelectedIndex = isy_logger.Level;
            }
            catch
            {
                isy_logger.WriteEntry("Failed to set log level to " + isy_logger.Level.ToString());
            }

            string log_entries = isy_logger.ToString();
            // The stored log is split on '\r' only, and empty pieces, such as the one after a
            // trailing '\r', are not added.
            string[] tokens = log_entries.Split('\r');
            foreach (string s in tokens) 
            {
                if (s != "") 
                {
                    LogLB.Items.Add(s);
                }
            }

            /* Setup the column sorter */
                /* in .Net a column sorter is shared by all windows
                 * so each time a list is drawn, we must first setup
                 * the sort mechanism */
            ListComparer sorter = new ListComparer(0);
            sorter.Numeric = true;
            lstGroups.ListViewItemSorter = sorter;
            lstGroups.Sort();



            // After this, UpdateLog receives each new log message, and the three controller events
            // drive HandleUpdate, HandleStatusChange and HandleChange.
            isy_logger.AddClient(new isy_logger.EventClient(this.UpdateLog));
            m_isy_info.node_subscribers += HandleUpdate;
            m_isy_info.status_subscribers += HandleStatusChange;
            m_isy_info.change_subscribers += HandleChange;
        }

        /// <summary>
        /// Messages are added only while the check box is ticked. With a list 355 pixels high and
        /// items 13 pixels tall, 27 rows fit; with 100 items TopIndex becomes 73, so the newest 27
        /// rows are visible.
        /// </summary>
        public void UpdateLog(string msg) 
        {
            if (LogEnabled.Checked) 
            {
                LogLB.Items.Add(msg);

                int visible_items = LogLB.Height / LogLB.ItemHeight;

                LogLB.TopIndex = LogLB.Items.Count - visible_items;
            }
        }

        /// <summary>
        /// Matches the event's address against column 2 of each row in order. On the first match it
        /// refreshes status, on level and ramp rate in columns 4 to 6 and stops there.
        /// </summary>
        internal void HandleUpdate(System.Object sender, updateEventArgs e)
        {
            isy_logger.WriteEntry(DEBUG, "In settings node Update for node " + e.NodeName + " = " + e.NodeStatus);

            isy_logger.WriteEntry(DEBUG, "There are currently " + lstGroups.Items.Count + " items in the list");
            /* First, search the list view to determine if we have a match. */
            if (lstGroups.Items.Count > 0) 
            {
                for (int x = 0; x <= lstGroups.Items.Count - 1; x++) 
                {
                    if (e.NodeAddress == lstGroups.Items[x].SubItems[2].Text) 
                    {
                        /* when we find it, update the status and return. This node doesn't need to be
                         * added to the device/notes/count/current list. */
                        lstGroups.Items[x].SubItems[4].Text = e.Node.ToString();
                        lstGroups.Items[x].SubItems[5].Text = e.Node.OnLevelStr;
                        lstGroups.Items[x].SubItems[6].Text = e.Node.RampRateStr;
                        return;
                    }
                }
            }
            // Reached only when no row has this address. The node is then looked up on the
            // controller and added as a new row.
            isy_logger.WriteEntry(WARNING, "UpdateList: Can't find node, " + e.NodeName + ", on list, adding it.");

            /* When we get here, a matching entry wasn't found. We need to add the node
             * to our list and to the device/program/scene/count/current lists. */
            node the_node;
            the_node = m_isy_info.FindNode(e.NodeAddress);

            int nid = isy_plugin.GetID(the_node.Address);
            the_node.ID = nid;

            // A node with an empty name is treated as unknown. It is logged as an error, and no
            // row is added and no counter is changed.
            if (the_node.Name != "") 
            {
                isy_logger.WriteEntry(NOTICE, "UpdateList: Found node in node list.");
                System.Windows.Forms.ListViewItem item = this.lstGroups.Items.Add(nid.ToString());

                isy_logger.WriteEntry(DEBUG, "UpdateList: Add node properties to list box. (" + the_node.Category);
                item.SubItems.Add(the_node.Name);
                item.SubItems.Add(the_node.Address);
                item.SubItems.Add(the_node.Group);
                item.SubItems.Add(the_node.ToString());
                item.SubItems.Add(the_node.OnLevelStr);
                item.SubItems.Add(the_node.RampRateStr);

                if (the_node.Category == node.insteon_type_t.TYPE_PROGRAM) 
                {
                    m_prgcnt++;
                } 
                else if (the_node.Category == node.insteon_type_t.TYPE_SCENE) 
                {
                    m_scncnt++;
                } 
                else 
                {
                    m_devcnt++;
                }

                // The labels are updated here directly rather than through SetupConfigTab, so only
                // the counts are redrawn.
                num_devices.Text = m_devcnt.ToString();
                num_scenes.Text = m_scncnt.ToString();
                num_programs.Text = m_prgcnt.ToString();
            }
            else 
            {
                isy_logger.WriteEntry(ERROR, "UpdateList: Unknown Node, " + e.NodeName);
            }
            isy_logger.WriteEntry(DEBUG, "UpdateList: Finished with node update.");
        }

        /// <summary>
        /// Any status change redraws the whole Configuration tab, including the connection text and
        /// color.
        /// </summary>
        internal void HandleStatusChange(System.Object sender, statusEventArgs e)
        {
            SetupConfigTab();
        }

        /// <summary>
        /// Chooses the action by the event's Reason string: "rename", "add" or "delete". Any other
        /// reason is only logged as a warning.
        /// </summary>
        internal void HandleChange(System.Object sender, updateEventArgs e)
        {
            isy_logger.WriteEntry(DEBUG, "In settings node Change for node " + e.NodeName + " for " + e.Reason);
            if (e.Reason == "rename") 
            {
                /* find the item in the ListView and change
                 * the device/notes field */
                int index = FindItem(e.NodeAddress, 2);
                if (index != -1) 
                {
                    lstGroups.Items[index].SubItems[1].Text = e.Node.Name;
                }
            }
            else if (e.Reason == "add") 
            {
                /* Create a new item in all the lists for this new node. */
                System.Windows.Forms.ListViewItem item;
                /* get ID and save it in the node. */
                e.Node.ID = isy_plugin.GetID(e.Node.Address);
                item = lstGroups.Items.Add(e.Node.ID.ToString());
                item.SubItems.Add(e.Node.Name);
                item.SubItems.Add(e.Node.Address);
                item.SubItems.Add(e.Node.Group);
                item.SubItems.Add(e.Node.ToString());
                item.SubItems.Add(e.Node.OnLevelStr);
                item.SubItems.Add(e.Node.RampRateStr);

                if (e.Node.Category == node.insteon_type_t.TYPE_PROGRAM) 
                {
                    m_prgcnt++;
                } 
                else if (e.Node.Category == node.insteon_type_t.TYPE_SCENE) 
                {
                    m_scncnt++;
                } 
                else 
                {
                    m_devcnt++;
                }

                num_devices.Text = m_devcnt.ToString();
                num_scenes.Text = m_scncnt.ToString();
                num_programs.Text = m_prgcnt.ToString();
            }
            else if (e.Reason == "delete") 
            {
                // A delete for an address that has no row changes nothing, so the counters cannot
                // drop for rows that were never counted.
                int index = FindItem(e.NodeAddress, 2);
                if (index != -1) 
                {
                    // The count of the row's kind goes down with the row.
                    lstGroups.Items.RemoveAt(index);
                    // The category of the event's node picks which counter goes down, using the
                    // same three-way split as when it was counted.
                    if (e.Node.Category == node.insteon_type_t.TYPE_PROGRAM) m_prgcnt--;
                    else if (e.Node.Category == node.insteon_type_t.TYPE_SCENE) m_scncnt--;
                    else m_devcnt--;

                    num_devices.Text = m_devcnt.ToString();
                    num_scenes.Text = m_scncnt.ToString();
                    num_programs.Text = m_prgcnt.ToString();
                }
            }
            else 
            {
                isy_logger.WriteEntry(WARNING, "Unhandled change event: " + e.Reason);
            }
        }

        /// <summary>
        /// Returns the index of the first row whose subitem in the given column equals match
        /// exactly, with case counting, or -1 when the list is empty or nothing matches. The
        /// callers here pass column 2, the address.
        /// </summary>
        private int FindItem(string match, int index)
        {
            if (lstGroups.Items.Count > 0) 
            {
                for (int x = 0; x <= lstGroups.Items.Count - 1; x++) 
                {
                    if (match == lstGroups.Items[x].SubItems[index].Text) 
                    {
                        return x;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Only fills the three text boxes; nothing is sent to the plug-in until Apply is pressed.
        /// </summary>
        public void UpdateCredentials(string uname, string pword, string ip)
        {
            UserNameTB.Text = uname;
            PasswordTB.Text = pword;
            IPAddressTB.Text = ip;
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The menu is never cancelled here, so it opens even with no row selected; the opening is
        /// only logged at debug level.
        /// </summary>
        private void DeviceContextMenu_Opening(object sender, CancelEventArgs e)
        {
            /* find out what device we right clicked on. */
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string name = lstGroups.SelectedItems[0].SubItems[1].Text;
            }

            isy_logger.WriteEntry(DEBUG, "Context Memu called.");
        }

        private void DeviceContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Which device did we select?
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string name = lstGroups.SelectedItems[0].SubItems[1].Text;
                string menu_item = e.ClickedItem.Text;
            }
        }

        /// <summary>
        /// Only logs the attempt with the name from column 1 of the selected row.
        /// </summary>
        private void deviceConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Which device did we select?
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string name = lstGroups.SelectedItems[0].SubItems[1].Text;

                isy_logger.WriteEntry(DEBUG, "Try to config device " + name);
            }
        }

        private void deviceControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Which device did we select?
            if (lstGroups.SelectedIndices.Count > 0) 
            {
                string name = lstGroups.SelectedItems[0].SubItems[1].Text;

                // The lookup uses the address from column 2 as the key; names need not be unique.
                node n = m_isy_info.FindNode(lstGroups.SelectedItems[0].SubItems[2].Text);
                isy_logger.WriteEntry(DEBUG, "Try to control device " + name);

                // Show returns at once without blocking, so this form stays usable and several
                // control dialogs can be open together.
                control_dialog dlg = new control_dialog(ref m_isy_info, n);
                dlg.Show();
            }
        }

        /// <summary>
        /// Builds a new comparer for the clicked column. Columns 0 and 3 to 6 compare as numbers,
        /// while the name and address columns compare as text. Order is always ascending, so
        /// clicking the same column twice gives the same order.
        /// </summary>
        private void IsySettings_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListComparer sorter = new ListComparer(e.Column);

            if ((e.Column == 0) || (e.Column == 3) || (e.Column == 4) || (e.Column == 5) || (e.Column == 6))
            {
                sorter.Numeric = true;
            }
            lstGroups.ListViewItemSorter = sorter;
            lstGroups.Sort();
        }

        private void LevelcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, and that value is passed on to the
            // logger as it is.
            isy_logger.Level = LevelcomboBox.SelectedIndex;
        }

        private void LogEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the check box into the logger's Enabled flag; UpdateLog also checks the box
            // itself before adding messages.
            if (LogEnabled.Checked) 
            {
                isy_logger.Enabled = true;
            } 
            else
            {
                isy_logger.Enabled = false;
            }
        }

        /// <summary>
        /// Compares two list rows by the text of one column, either as decimal numbers or as
        /// strings.
        /// </summary>
        internal class ListComparer : System.Collections.IComparer
        {
            private int column;
            private bool numeric;

            public int Column
            {
                get {return column;}
                set {column = value;}
            }

            public bool Numeric 
            {
                get {return numeric;}
                set {numeric = value;}
            }

            public ListComparer(int columnIndex)
            {
                Column = columnIndex;
            }

            public int Compare(object x, object y)
            {
                ListViewItem compare_x;
                ListViewItem compare_y;

                compare_x = (ListViewItem) x;
                compare_y = (ListViewItem) y;

                // In numeric mode, text that does not parse, such as a status word, counts as 0
                // and sorts among the zeros. Parsing follows the current culture.
                if (Numeric)
                {
                    decimal x_val, y_val;

                    try
                    {
                        x_val = decimal.Parse(compare_x.SubItems[Column].Text);
                    }
                    catch 
                    {
                        x_val = 0;
                    }

                    try
                    {
                        y_val = decimal.Parse(compare_y.SubItems[Column].Text);
                    }
                    catch
                    {
                        y_val = 0;
                    }

                    return decimal.Compare(x_val, y_val);
                }
                else
                {
                    // In text mode "10" sorts before "9", which is why ID and the number columns
                    // use numeric mode.
                    return String.Compare(compare_x.SubItems[Column].Text, compare_y.SubItems[Column].Text);
                }
            }
        }

        /// <summary>
        /// Wired to the text box under the tabs. Only the Enter key acts on it, the text is not
        /// cleared afterwards, and the second argument to UserCommand is always empty.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // The whole text is sent as a user command when Enter ends the typing.
            if (e.KeyCode == Keys.Enter)
                isy_plugin.UserCommand(textBox1.Text, "");
        }
    }
}
