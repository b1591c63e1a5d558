using System;
namespace BillCommon
{
    partial class FormIntegration
    {
private void InitializeComponentPart2()
{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIntegration));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1.Controls.Add(this.btnFileDelete);
            this.groupBox1.Controls.Add(this.btnFileAdd);
            this.groupBox1.Controls.Add(this.cbFile);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(583, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(487, 185);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "文件输出";
            this.groupBox1.Visible = false;
            // 
            // dgvFile
            // 
            this.dgvFile.AllowUserToAddRows = false;
            this.dgvFile.AllowUserToResizeRows = false;
            this.dgvFile.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.选择,
            this.输出路径,
            this.文件命名,
            this.输出格式,
            this.已选输出字段,
            this.输出字符串,
            this.字符分隔符1,
            this.ID1,
            this.RecordRemoteIP1,
            this.Port1,
            this.State1,
            this.SendCoding1,
            this.COMPort1,
            this.COMBaudRate1,
            this.COMParity1,
            this.COMDataBits1,
            this.COMStopBits1,
            this.CallDirectionMark1,
            this.CallTypeMark1,
            this.CallDirectionPar1,
            this.CallTypePar1,
            this.OutputMode1});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFile.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvFile.EnableHeadersVisualStyles = false;
            this.dgvFile.Location = new System.Drawing.Point(8, 64);
            this.dgvFile.MultiSelect = false;
            this.dgvFile.Name = "dgvFile";
            this.dgvFile.RowHeadersVisible = false;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvFile.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvFile.RowTemplate.Height = 23;
            this.dgvFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFile.Size = new System.Drawing.Size(473, 109);
            this.dgvFile.TabIndex = 3;
            this.dgvFile.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFile_CellClick);
            this.dgvFile.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFile_CellDoubleClick);
            // 
            // 选择
            // 
            this.选择.HeaderText = "选择";
            this.选择.Name = "选择";
            this.选择.Width = 60;
            // 
            // 输出路径
            // 
            this.输出路径.DataPropertyName = "OutputPath";
            this.输出路径.HeaderText = "输出路径";
            this.输出路径.Name = "输出路径";
            this.输出路径.ReadOnly = true;
            this.输出路径.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.输出路径.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 文件命名
            // 
            this.文件命名.DataPropertyName = "FileName";
            this.文件命名.HeaderText = "文件命名";
            this.文件命名.Name = "文件命名";
            this.文件命名.ReadOnly = true;
            this.文件命名.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.文件命名.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 输出格式
            // 
            this.输出格式.DataPropertyName = "OutputFormat";
            this.输出格式.HeaderText = "输出格式";
            this.输出格式.Name = "输出格式";
            this.输出格式.ReadOnly = true;
            this.输出格式.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.输出格式.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 已选输出字段
            // 
            this.已选输出字段.DataPropertyName = "OutputField";
            this.已选输出字段.HeaderText = "输出字段数量";
            this.已选输出字段.Name = "已选输出字段";
            this.已选输出字段.ReadOnly = true;
            this.已选输出字段.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.已选输出字段.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.已选输出字段.Width = 110;
            // 
            // 输出字符串
            // 
            this.输出字符串.DataPropertyName = "OutputString";
            this.输出字符串.HeaderText = "输出字符串";
            this.输出字符串.Name = "输出字符串";
            this.输出字符串.ReadOnly = true;
            this.输出字符串.Visible = false;
            // 
            // 字符分隔符1
            // 
            this.字符分隔符1.DataPropertyName = "Compart";
            this.字符分隔符1.HeaderText = "字符分隔符";
            this.字符分隔符1.Name = "字符分隔符1";
            this.字符分隔符1.ReadOnly = true;
            this.字符分隔符1.Visible = false;
            // 
            // ID1
            // 
            this.ID1.DataPropertyName = "OutputIntegrationID";
            this.ID1.HeaderText = "ID";
            this.ID1.Name = "ID1";
            this.ID1.Visible = false;
            // 
            // RecordRemoteIP1
            // 
            this.RecordRemoteIP1.DataPropertyName = "RecordRemoteIP";
            this.RecordRemoteIP1.HeaderText = "RecordRemoteIP";
            this.RecordRemoteIP1.Name = "RecordRemoteIP1";
            this.RecordRemoteIP1.Visible = false;
            // 
            // Port1
            // 
            this.Port1.DataPropertyName = "Port";
            this.Port1.HeaderText = "Port";
            this.Port1.Name = "Port1";
            this.Port1.Visible = false;
            // 
            // State1
            // 
            this.State1.DataPropertyName = "State";
            this.State1.HeaderText = "State";
            this.State1.Name = "State1";
            this.State1.Visible = false;
            // 
            // SendCoding1
            // 
            this.SendCoding1.DataPropertyName = "SendCoding";
            this.SendCoding1.HeaderText = "SendCoding";
            this.SendCoding1.Name = "SendCoding1";
            this.SendCoding1.Visible = false;
            // 
            // COMPort1
            // 
            this.COMPort1.DataPropertyName = "COMPort";
            this.COMPort1.HeaderText = "COMPort";
            this.COMPort1.Name = "COMPort1";
            this.COMPort1.Visible = false;
            // 
            // COMBaudRate1
            // 
            this.COMBaudRate1.DataPropertyName = "COMBaudRate";
            this.COMBaudRate1.HeaderText = "COMBaudRate";
            this.COMBaudRate1.Name = "COMBaudRate1";
            this.COMBaudRate1.Visible = false;
            // 
            // COMParity1
            // 
            this.COMParity1.DataPropertyName = "COMParity";
            this.COMParity1.HeaderText = "COMParity";
            this.COMParity1.Name = "COMParity1";
            this.COMParity1.Visible = false;
            // 
            // COMDataBits1
            // 
            this.COMDataBits1.DataPropertyName = "COMDataBits";
            this.COMDataBits1.HeaderText = "COMDataBits";
            this.COMDataBits1.Name = "COMDataBits1";
            this.COMDataBits1.Visible = false;
            // 
            // COMStopBits1
            // 
            this.COMStopBits1.DataPropertyName = "COMStopBits";
            this.COMStopBits1.HeaderText = "COMStopBits";
            this.COMStopBits1.Name = "COMStopBits1";
            this.COMStopBits1.Visible = false;
            // 
            // CallDirectionMark1
            // 
            this.CallDirectionMark1.DataPropertyName = "CallDirectionMark";
            this.CallDirectionMark1.HeaderText = "CallDirectionMark";
            this.CallDirectionMark1.Name = "CallDirectionMark1";
            this.CallDirectionMark1.Visible = false;
            // 
            // CallTypeMark1
            // 
            this.CallTypeMark1.DataPropertyName = "CallTypeMark";
            this.CallTypeMark1.HeaderText = "CallTypeMark";
            this.CallTypeMark1.Name = "CallTypeMark1";
            this.CallTypeMark1.Visible = false;
            // 
            // CallDirectionPar1
            // 
            this.CallDirectionPar1.DataPropertyName = "CallDirectionPar";
            this.CallDirectionPar1.HeaderText = "CallDirectionPar";
            this.CallDirectionPar1.Name = "CallDirectionPar1";
            this.CallDirectionPar1.Visible = false;
            // 
            // CallTypePar1
            // 
            this.CallTypePar1.DataPropertyName = "CallTypePar";
            this.CallTypePar1.HeaderText = "CallTypePar";
            this.CallTypePar1.Name = "CallTypePar1";
            this.CallTypePar1.Visible = false;
            // 
            // OutputMode1
            // 
            this.OutputMode1.DataPropertyName = "OutputMode";
            this.OutputMode1.HeaderText = "OutputMode";
            this.OutputMode1.Name = "OutputMode1";
            this.OutputMode1.Visible = false;
            // 
            // btnFileDelete
            // 
            this.btnFileDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnFileDelete.Image")));
            this.btnFileDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFileDelete.Location = new System.Drawing.Point(89, 37);
            this.btnFileDelete.Name = "btnFileDelete";
            this.btnFileDelete.Size = new System.Drawing.Size(75, 25);
            this.btnFileDelete.TabIndex = 2;
            this.btnFileDelete.Text = "删除";
            this.btnFileDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFileDelete.UseVisualStyleBackColor = true;
            this.btnFileDelete.Click += new System.EventHandler(this.btnFileDelete_Click);
            // 
            // btnFileAdd
            // 
            this.btnFileAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnFileAdd.Image")));
            this.btnFileAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFileAdd.Location = new System.Drawing.Point(8, 37);
            this.btnFileAdd.Name = "btnFileAdd";
            this.btnFileAdd.Size = new System.Drawing.Size(75, 25);
            this.btnFileAdd.TabIndex = 1;
            this.btnFileAdd.Text = "新增";
            this.btnFileAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFileAdd.UseVisualStyleBackColor = true;
            this.btnFileAdd.Click += new System.EventHandler(this.btnFileAdd_Click);
            // 
            // cbFile
            // 
            this.cbFile.AutoSize = true;
            this.cbFile.Location = new System.Drawing.Point(10, 18);
            this.cbFile.Name = "cbFile";
            this.cbFile.Size = new System.Drawing.Size(48, 16);
            this.cbFile.TabIndex = 0;
            this.cbFile.Tag = "enable";
            this.cbFile.Text = "启用";
            this.cbFile.UseVisualStyleBackColor = true;
            this.cbFile.CheckedChanged += new System.EventHandler(this.cbFile_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dgvCOM);
            this.groupBox4.Controls.Add(this.btnCOMDelete);
            this.groupBox4.Controls.Add(this.btnCOMAdd);
            this.groupBox4.Controls.Add(this.cbCOM);
            this.groupBox4.ForeColor = System.Drawing.Color.Black;
            this.groupBox4.Location = new System.Drawing.Point(583, 401);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(487, 193);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "串口通讯";
            this.groupBox4.Visible = false;
            // 
            // dgvCOM
            // 
            this.dgvCOM.AllowUserToAddRows = false;
            this.dgvCOM.AllowUserToResizeRows = false;
            this.dgvCOM.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCOM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCOM.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvCOM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCOM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.端口号1,
            this.波特率1,
            this.奇偶校验1,
            this.数据位1,
            this.停止位1,
            this.输出字符串3,
            this.字符分隔符3,
            this.State3,
            this.ID3,
            this.SendCoding3,
            this.OutputPath3,
            this.FileName3,
            this.OutputFormat3,
            this.RecordRemoteIP3,
            this.Port3,
            this.OutputField3,
            this.CallDirectionMark3,
            this.CallTypeMark3,
            this.CallDirectionPar3,
            this.CallTypePar3,
            this.OutputMode3});
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCOM.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgvCOM.EnableHeadersVisualStyles = false;
            this.dgvCOM.Location = new System.Drawing.Point(8, 68);
            this.dgvCOM.MultiSelect = false;
            this.dgvCOM.Name = "dgvCOM";
            this.dgvCOM.RowHeadersVisible = false;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvCOM.RowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvCOM.RowTemplate.Height = 23;
            this.dgvCOM.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCOM.Size = new System.Drawing.Size(466, 112);
            this.dgvCOM.TabIndex = 6;
            this.dgvCOM.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCOM_CellClick);
            this.dgvCOM.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCOM_CellDoubleClick);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "选择";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn1.Width = 60;
            // 
            // 端口号1
            // 
            this.端口号1.DataPropertyName = "COMPort";
            this.端口号1.HeaderText = "端口号";
            this.端口号1.Name = "端口号1";
            this.端口号1.ReadOnly = true;
            this.端口号1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.端口号1.Width = 80;
            // 
            // 波特率1
            // 
            this.波特率1.DataPropertyName = "COMBaudRate";
            this.波特率1.HeaderText = "波特率";
            this.波特率1.Name = "波特率1";
            this.波特率1.ReadOnly = true;
            this.波特率1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.波特率1.Width = 80;
            // 
            // 奇偶校验1
            // 
            this.奇偶校验1.DataPropertyName = "COMParity";
            this.奇偶校验1.HeaderText = "奇偶校验";
            this.奇偶校验1.Name = "奇偶校验1";
            this.奇偶校验1.ReadOnly = true;
            this.奇偶校验1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 数据位1
            // 
            this.数据位1.DataPropertyName = "COMDataBits";
            this.数据位1.HeaderText = "数据位";
            this.数据位1.Name = "数据位1";
            this.数据位1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.数据位1.Width = 80;
            // 
            // 停止位1
            // 
            this.停止位1.DataPropertyName = "COMStopBits";
            this.停止位1.HeaderText = "停止位";
            this.停止位1.Name = "停止位1";
            this.停止位1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.停止位1.Width = 65;
            // 
            // 输出字符串3
            // 
            this.输出字符串3.DataPropertyName = "OutputString";
            this.输出字符串3.HeaderText = "输出字符串";
            this.输出字符串3.Name = "输出字符串3";
            this.输出字符串3.ReadOnly = true;
            this.输出字符串3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.输出字符串3.Visible = false;
            // 
            // 字符分隔符3
            // 
            this.字符分隔符3.DataPropertyName = "Compart";
            this.字符分隔符3.HeaderText = "字符分隔符";
            this.字符分隔符3.Name = "字符分隔符3";
            this.字符分隔符3.ReadOnly = true;
            this.字符分隔符3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.字符分隔符3.Visible = false;
            // 
            // State3
            // 
            this.State3.DataPropertyName = "State";
            this.State3.HeaderText = "State";
            this.State3.Name = "State3";
            this.State3.Visible = false;
            // 
            // ID3
            // 
            this.ID3.DataPropertyName = "OutputIntegrationID";
            this.ID3.HeaderText = "ID";
            this.ID3.Name = "ID3";
            this.ID3.Visible = false;
            // 
            // SendCoding3
            // 
            this.SendCoding3.DataPropertyName = "SendCoding";
            this.SendCoding3.HeaderText = "SendCoding";
            this.SendCoding3.Name = "SendCoding3";
            this.SendCoding3.Visible = false;
            // 
            // OutputPath3
            // 
            this.OutputPath3.DataPropertyName = "OutputPath";
            this.OutputPath3.HeaderText = "OutputPath";
            this.OutputPath3.Name = "OutputPath3";
            this.OutputPath3.Visible = false;
            // 
            // FileName3
            // 
            this.FileName3.DataPropertyName = "FileName";
            this.FileName3.HeaderText = "FileName";
            this.FileName3.Name = "FileName3";
            this.FileName3.Visible = false;
            // 
            // OutputFormat3
            // 
            this.OutputFormat3.DataPropertyName = "OutputFormat";
            this.OutputFormat3.HeaderText = "OutputFormat";
            this.OutputFormat3.Name = "OutputFormat3";
            this.OutputFormat3.Visible = false;
            // 
            // RecordRemoteIP3
            // 
            this.RecordRemoteIP3.DataPropertyName = "RecordRemoteIP";
            this.RecordRemoteIP3.HeaderText = "RecordRemoteIP";
            this.RecordRemoteIP3.Name = "RecordRemoteIP3";
            this.RecordRemoteIP3.Visible = false;
            // 
            // Port3
            // 
            this.Port3.DataPropertyName = "Port";
            this.Port3.HeaderText = "Port";
            this.Port3.Name = "Port3";
            this.Port3.Visible = false;
            // 
            // OutputField3
            // 
            this.OutputField3.DataPropertyName = "OutputField";
            this.OutputField3.HeaderText = "OutputField";
            this.OutputField3.Name = "OutputField3";
            this.OutputField3.Visible = false;
            // 
            // CallDirectionMark3
            // 
            this.CallDirectionMark3.DataPropertyName = "CallDirectionMark";
            this.CallDirectionMark3.HeaderText = "CallDirectionMark";
            this.CallDirectionMark3.Name = "CallDirectionMark3";
            this.CallDirectionMark3.Visible = false;
            // 
            // CallTypeMark3
            // 
            this.CallTypeMark3.DataPropertyName = "CallTypeMark";
            this.CallTypeMark3.HeaderText = "CallTypeMark";
            this.CallTypeMark3.Name = "CallTypeMark3";
            this.CallTypeMark3.Visible = false;
            // 
            // CallDirectionPar3
            // 
            this.CallDirectionPar3.DataPropertyName = "CallDirectionPar";
            this.CallDirectionPar3.HeaderText = "CallDirectionPar";
            this.CallDirectionPar3.Name = "CallDirectionPar3";
            this.CallDirectionPar3.Visible = false;
            // 
            // CallTypePar3
            // 
            this.CallTypePar3.DataPropertyName = "CallTypePar";
            this.CallTypePar3.HeaderText = "CallTypePar";
            this.CallTypePar3.Name = "CallTypePar3";
            this.CallTypePar3.Visible = false;
            // 
            // OutputMode3
            // 
            this.OutputMode3.DataPropertyName = "OutputMode";
            this.OutputMode3.HeaderText = "OutputMode";
            this.OutputMode3.Name = "OutputMode3";
            this.OutputMode3.Visible = false;
            // 
            // btnCOMDelete
            // 
            this.btnCOMDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnCOMDelete.Image")));
            this.btnCOMDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCOMDelete.Location = new System.Drawing.Point(89, 37);
            this.btnCOMDelete.Name = "btnCOMDelete";
            this.btnCOMDelete.Size = new System.Drawing.Size(75, 25);
            this.btnCOMDelete.TabIndex = 5;
            this.btnCOMDelete.Text = "删除";
            this.btnCOMDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCOMDelete.UseVisualStyleBackColor = true;
            this.btnCOMDelete.Click += new System.EventHandler(this.btnCOMDelete_Click);
            // 
            // btnCOMAdd
            // 
            this.btnCOMAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnCOMAdd.Image")));
            this.btnCOMAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCOMAdd.Location = new System.Drawing.Point(8, 37);
            this.btnCOMAdd.Name = "btnCOMAdd";
            this.btnCOMAdd.Size = new System.Drawing.Size(75, 25);
            this.btnCOMAdd.TabIndex = 4;
            this.btnCOMAdd.Text = "新增";
            this.btnCOMAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCOMAdd.UseVisualStyleBackColor = true;
            this.btnCOMAdd.Click += new System.EventHandler(this.btnCOMAdd_Click);
            // 
            // cbCOM
            // 
            this.cbCOM.AutoSize = true;
            this.cbCOM.Location = new System.Drawing.Point(10, 18);
            this.cbCOM.Name = "cbCOM";
            this.cbCOM.Size = new System.Drawing.Size(48, 16);
            this.cbCOM.TabIndex = 1;
            this.cbCOM.Tag = "enable";
            this.cbCOM.Text = "启用";
            this.cbCOM.UseVisualStyleBackColor = true;
            this.cbCOM.CheckedChanged += new System.EventHandler(this.cbCOM_CheckedChanged);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.cbCommMethod);
            this.groupBox12.Controls.Add(this.label77);
            this.groupBox12.Controls.Add(this.panFile);
            this.groupBox12.Controls.Add(this.panCOM);
            this.groupBox12.Controls.Add(this.panUDP);
            this.groupBox12.Enabled = false;
            this.groupBox12.Location = new System.Drawing.Point(16, 61);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(455, 236);
            this.groupBox12.TabIndex = 306;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "PMS通讯设置";
            // 
            // cbCommMethod
            // 
            this.cbCommMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCommMethod.FormattingEnabled = true;
            this.cbCommMethod.Items.AddRange(new object[] {
            "串口",
            "网口",
            "文件"});
            this.cbCommMethod.Location = new System.Drawing.Point(102, 21);
            this.cbCommMethod.Name = "cbCommMethod";
            this.cbCommMethod.Size = new System.Drawing.Size(145, 20);
            this.cbCommMethod.TabIndex = 5;
            this.cbCommMethod.SelectedIndexChanged += new System.EventHandler(this.cbCommMethod_SelectedIndexChanged);
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(43, 24);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(53, 12);
            this.label77.TabIndex = 0;
            this.label77.Text = "通讯方式";
            // 
            // panFile
            // 
            this.panFile.Controls.Add(this.checkBox1);
            this.panFile.Controls.Add(this.label89);
            this.panFile.Controls.Add(this.cbFormat);
            this.panFile.Controls.Add(this.label88);
            this.panFile.Controls.Add(this.txtFileName);
            this.panFile.Controls.Add(this.textBox3);
            this.panFile.Controls.Add(this.radioButton2);
            this.panFile.Controls.Add(this.radioButton1);
            this.panFile.Controls.Add(this.label87);
            this.panFile.Controls.Add(this.btnBrowse);
            this.panFile.Controls.Add(this.txtPath);
            this.panFile.Controls.Add(this.label86);
            this.panFile.Location = new System.Drawing.Point(6, 43);
            this.panFile.Name = "panFile";
            this.panFile.Size = new System.Drawing.Size(426, 188);
            this.panFile.TabIndex = 20;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(97, 127);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(108, 16);
            this.checkBox1.TabIndex = 46;
            this.checkBox1.Text = "按部门分拆文件";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(37, 97);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(53, 12);
            this.label89.TabIndex = 45;
            this.label89.Text = "输出格式";
            // 
            // cbFormat
            // 
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.Items.AddRange(new object[] {
            "csv",
            "xml",
            "txt",
            "bill"});
            this.cbFormat.Location = new System.Drawing.Point(96, 94);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(145, 20);
            this.cbFormat.TabIndex = 44;
            this.cbFormat.TabStop = false;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(37, 69);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(53, 12);
            this.label88.TabIndex = 42;
            this.label88.Text = "文件命名";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(96, 64);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(145, 21);
            this.txtFileName.TabIndex = 41;
            this.txtFileName.TabStop = false;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(247, 64);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(105, 21);
            this.textBox3.TabIndex = 43;
            this.textBox3.Text = "[yyyy]-[MM]-[dd]";
            this.textBox3.Visible = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(198, 40);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(95, 16);
            this.radioButton2.TabIndex = 40;
            this.radioButton2.Text = "按日生成文件";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(96, 40);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(95, 16);
            this.radioButton1.TabIndex = 39;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "生成单一文件";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(37, 42);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(53, 12);
            this.label87.TabIndex = 38;
            this.label87.Text = "输出方式";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowse.Location = new System.Drawing.Point(344, 8);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(65, 23);
            this.btnBrowse.TabIndex = 37;
            this.btnBrowse.Text = "浏览";
            this.btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(96, 9);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(244, 21);
            this.txtPath.TabIndex = 1;
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(13, 12);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(77, 12);
            this.label86.TabIndex = 0;
            this.label86.Text = "话单文件路径";
            // 
            // panCOM
            // 
            this.panCOM.Controls.Add(this.cbCOMStopBits);
            this.panCOM.Controls.Add(this.cbProtocol);
            this.panCOM.Controls.Add(this.label78);
            this.panCOM.Controls.Add(this.label83);
            this.panCOM.Controls.Add(this.cbCOMPort);
            this.panCOM.Controls.Add(this.label79);
            this.panCOM.Controls.Add(this.label82);
            this.panCOM.Controls.Add(this.cbCOMBaudRate);
            this.panCOM.Controls.Add(this.cbCOMDataBits);
            this.panCOM.Controls.Add(this.label80);
            this.panCOM.Controls.Add(this.label81);
            this.panCOM.Controls.Add(this.cbCOMParity);
            this.panCOM.Location = new System.Drawing.Point(34, 43);
            this.panCOM.Name = "panCOM";
            this.panCOM.Size = new System.Drawing.Size(265, 188);
            this.panCOM.TabIndex = 18;
            // 
            // cbCOMStopBits
            // 
            this.cbCOMStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMStopBits.FormattingEnabled = true;
            this.cbCOMStopBits.Items.AddRange(new object[] {
            "无",
            "1",
            "2",
            "1.5"});
            this.cbCOMStopBits.Location = new System.Drawing.Point(68, 123);
            this.cbCOMStopBits.Name = "cbCOMStopBits";
            this.cbCOMStopBits.Size = new System.Drawing.Size(145, 20);
            this.cbCOMStopBits.TabIndex = 15;
            // 
            // cbProtocol
            // 
            this.cbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProtocol.FormattingEnabled = true;
            this.cbProtocol.Items.AddRange(new object[] {
            "None(不使用)",
            "Xon/Xoff(握手协议)",
            "RTS(请求/清除)",
            "Xon/RTS(两者)"});
            this.cbProtocol.Location = new System.Drawing.Point(68, 153);
            this.cbProtocol.Name = "cbProtocol";
            this.cbProtocol.Size = new System.Drawing.Size(145, 20);
            this.cbProtocol.TabIndex = 17;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(21, 10);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(41, 12);
            this.label78.TabIndex = 6;
            this.label78.Text = "端口号";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(33, 156);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(29, 12);
            this.label83.TabIndex = 16;
            this.label83.Text = "协议";
            // 
            // cbCOMPort
            // 
            this.cbCOMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMPort.FormattingEnabled = true;
            this.cbCOMPort.Location = new System.Drawing.Point(68, 7);
            this.cbCOMPort.Name = "cbCOMPort";
            this.cbCOMPort.Size = new System.Drawing.Size(145, 20);
            this.cbCOMPort.TabIndex = 7;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(21, 39);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(41, 12);
            this.label79.TabIndex = 8;
            this.label79.Text = "波特率";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(21, 126);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(41, 12);
            this.label82.TabIndex = 14;
            this.label82.Text = "停止位";
            // 
            // cbCOMBaudRate
            // 
            this.cbCOMBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMBaudRate.FormattingEnabled = true;
            this.cbCOMBaudRate.Items.AddRange(new object[] {
            "110",
            "300",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400",
            "460800",
            "921600"});
            this.cbCOMBaudRate.Location = new System.Drawing.Point(68, 36);
            this.cbCOMBaudRate.Name = "cbCOMBaudRate";
            this.cbCOMBaudRate.Size = new System.Drawing.Size(145, 20);
            this.cbCOMBaudRate.TabIndex = 9;
            // 
            // cbCOMDataBits
            // 
            this.cbCOMDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMDataBits.FormattingEnabled = true;
            this.cbCOMDataBits.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cbCOMDataBits.Location = new System.Drawing.Point(68, 94);
            this.cbCOMDataBits.Name = "cbCOMDataBits";
            this.cbCOMDataBits.Size = new System.Drawing.Size(145, 20);
            this.cbCOMDataBits.TabIndex = 13;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(9, 69);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(53, 12);
            this.label80.TabIndex = 10;
            this.label80.Text = "奇偶校验";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(21, 97);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(41, 12);
            this.label81.TabIndex = 12;
            this.label81.Text = "数据位";
            // 
            // cbCOMParity
            // 
            this.cbCOMParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMParity.FormattingEnabled = true;
            this.cbCOMParity.Items.AddRange(new object[] {
            "无",
            "奇校验",
            "偶校验",
            "标志",
            "空格"});
            this.cbCOMParity.Location = new System.Drawing.Point(68, 65);
            this.cbCOMParity.Name = "cbCOMParity";
            this.cbCOMParity.Size = new System.Drawing.Size(145, 20);
            this.cbCOMParity.TabIndex = 11;
            // 
            // panUDP
            // 
            this.panUDP.Controls.Add(this.comboBox1);
            this.panUDP.Controls.Add(this.label134);
            this.panUDP.Controls.Add(this.txtPort);
            this.panUDP.Controls.Add(this.label85);
            this.panUDP.Controls.Add(this.txtIPAddress);
            this.panUDP.Controls.Add(this.label84);
            this.panUDP.Location = new System.Drawing.Point(18, 43);
            this.panUDP.Name = "panUDP";
            this.panUDP.Size = new System.Drawing.Size(291, 188);
            this.panUDP.TabIndex = 19;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "UDP",
            "TCP Client",
            "TCP Server"});
            this.comboBox1.Location = new System.Drawing.Point(84, 9);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(145, 20);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Location = new System.Drawing.Point(25, 12);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(53, 12);
            this.label134.TabIndex = 4;
            this.label134.Text = "连接类型";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(84, 70);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(145, 21);
            this.txtPort.TabIndex = 3;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(38, 73);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(41, 12);
            this.label85.TabIndex = 2;
            this.label85.Text = "端口号";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(84, 39);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(145, 21);
            this.txtIPAddress.TabIndex = 1;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(49, 42);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(29, 12);
            this.label84.TabIndex = 0;
            this.label84.Text = "地址";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.groupBox23);
            this.tabPage8.Controls.Add(this.groupBox22);
            this.tabPage8.Controls.Add(this.label128);
            this.tabPage8.Controls.Add(this.gbIncoming);
            this.tabPage8.Controls.Add(this.gbExhaled);
            this.tabPage8.Controls.Add(this.gbMonitor);
            this.tabPage8.Controls.Add(this.gbConnection);
            this.tabPage8.Controls.Add(this.btnSaveSIP);
            this.tabPage8.Controls.Add(this.cbSIP);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(575, 695);
            this.tabPage8.TabIndex = 8;
            this.tabPage8.Text = "电话录音";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.label129);
            this.groupBox23.Controls.Add(this.textBox13);
            this.groupBox23.Controls.Add(this.button4);
            this.groupBox23.Location = new System.Drawing.Point(16, 616);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(317, 53);
            this.groupBox23.TabIndex = 340;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "录音存储";
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Location = new System.Drawing.Point(15, 23);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(53, 12);
            this.label129.TabIndex = 340;
            this.label129.Text = "存储路径";
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(69, 19);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(164, 21);
            this.textBox13.TabIndex = 338;
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button4.Location = new System.Drawing.Point(235, 18);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(69, 23);
            this.button4.TabIndex = 339;
            this.button4.Text = "浏览";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.txtHWAccessCode);
            this.groupBox22.Controls.Add(this.label127);
            this.groupBox22.Controls.Add(this.button7);
            this.groupBox22.Controls.Add(this.nudHWPort);
            this.groupBox22.Controls.Add(this.txtHWIP);
            this.groupBox22.Controls.Add(this.txtHWPassWord);
            this.groupBox22.Controls.Add(this.label130);
            this.groupBox22.Controls.Add(this.txtHWUserName);
            this.groupBox22.Controls.Add(this.label131);
            this.groupBox22.Controls.Add(this.label132);
            this.groupBox22.Controls.Add(this.label133);
            this.groupBox22.Location = new System.Drawing.Point(15, 258);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(318, 163);
            this.groupBox22.TabIndex = 337;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "华为连接设置";
            // 
            // txtHWAccessCode
            // 
            this.txtHWAccessCode.Location = new System.Drawing.Point(123, 114);
            this.txtHWAccessCode.Name = "txtHWAccessCode";
            this.txtHWAccessCode.Size = new System.Drawing.Size(141, 21);
            this.txtHWAccessCode.TabIndex = 335;
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Location = new System.Drawing.Point(76, 117);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(41, 12);
            this.label127.TabIndex = 334;
            this.label127.Text = "接入码";
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button7.Location = new System.Drawing.Point(122, 137);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(56, 23);
            this.button7.TabIndex = 333;
            this.button7.Text = "测试";
            this.button7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // nudHWPort
            // 
            this.nudHWPort.Location = new System.Drawing.Point(123, 39);
            this.nudHWPort.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudHWPort.Name = "nudHWPort";
            this.nudHWPort.Size = new System.Drawing.Size(141, 21);
            this.nudHWPort.TabIndex = 315;
            this.nudHWPort.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            // 
            // txtHWIP
            // 
            this.txtHWIP.Location = new System.Drawing.Point(123, 14);
            this.txtHWIP.Name = "txtHWIP";
            this.txtHWIP.Size = new System.Drawing.Size(141, 21);
            this.txtHWIP.TabIndex = 311;
            // 
            // txtHWPassWord
            // 
            this.txtHWPassWord.Location = new System.Drawing.Point(123, 89);
            this.txtHWPassWord.Name = "txtHWPassWord";
            this.txtHWPassWord.PasswordChar = '*';
            this.txtHWPassWord.Size = new System.Drawing.Size(141, 21);
            this.txtHWPassWord.TabIndex = 314;
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Location = new System.Drawing.Point(76, 18);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(41, 12);
            this.label130.TabIndex = 307;
            this.label130.Text = "IP地址";
            // 
            // txtHWUserName
            // 
            this.txtHWUserName.Location = new System.Drawing.Point(123, 64);
            this.txtHWUserName.Name = "txtHWUserName";
            this.txtHWUserName.Size = new System.Drawing.Size(141, 21);
            this.txtHWUserName.TabIndex = 313;
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(76, 41);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(41, 12);
            this.label131.TabIndex = 308;
            this.label131.Text = "端口号";
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Location = new System.Drawing.Point(76, 67);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(41, 12);
            this.label132.TabIndex = 309;
            this.label132.Text = "用户名";
            // 
            // label133
            // 
            this.label133.AutoSize = true;
            this.label133.Location = new System.Drawing.Point(88, 92);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(29, 12);
            this.label133.TabIndex = 310;
            this.label133.Text = "密码";
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.ForeColor = System.Drawing.Color.Red;
            this.label128.Location = new System.Drawing.Point(18, 674);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(185, 12);
            this.label128.TabIndex = 336;
            this.label128.Text = "未授权，请联系软件厂商或经销商";
            this.label128.Visible = false;
            // 
            // gbIncoming
            // 
            this.gbIncoming.Controls.Add(this.dgvIncoming);
            this.gbIncoming.Controls.Add(this.btnDeleteIncoming);
            this.gbIncoming.Controls.Add(this.btnAddIncoming);
            this.gbIncoming.Location = new System.Drawing.Point(16, 424);
            this.gbIncoming.Name = "gbIncoming";
            this.gbIncoming.Size = new System.Drawing.Size(317, 188);
            this.gbIncoming.TabIndex = 335;
            this.gbIncoming.TabStop = false;
            this.gbIncoming.Text = "号码匹配规则";
            // 
            // dgvIncoming
            // 
            this.dgvIncoming.AllowUserToAddRows = false;
            this.dgvIncoming.AllowUserToDeleteRows = false;
            this.dgvIncoming.AllowUserToResizeRows = false;
            dataGridViewCellStyle29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.dgvIncoming.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle29;
            this.dgvIncoming.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvIncoming.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle34.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle34.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle34.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle34.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle34.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle34.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvIncoming.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle34;
            this.dgvIncoming.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvIncoming.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckI,
            this.开头号码,
            this.号码位长,
            this.删除位长,
            this.NumberFilterID});
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle35.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle35.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle35.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle35.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle35.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle35.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvIncoming.DefaultCellStyle = dataGridViewCellStyle35;
            this.dgvIncoming.EnableHeadersVisualStyles = false;
            this.dgvIncoming.GridColor = System.Drawing.SystemColors.MenuBar;
            this.dgvIncoming.Location = new System.Drawing.Point(6, 44);
            this.dgvIncoming.MultiSelect = false;
            this.dgvIncoming.Name = "dgvIncoming";
            this.dgvIncoming.RowHeadersVisible = false;
            this.dgvIncoming.RowTemplate.Height = 23;
            this.dgvIncoming.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIncoming.Size = new System.Drawing.Size(305, 135);
            this.dgvIncoming.TabIndex = 9;
            this.dgvIncoming.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIncoming_CellDoubleClick);
            // 
            // CheckI
            // 
            this.CheckI.HeaderText = "选择";
            this.CheckI.Name = "CheckI";
            this.CheckI.Width = 50;
            // 
            // 开头号码
            // 
            this.开头号码.DataPropertyName = "HeadNum";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.开头号码.DefaultCellStyle = dataGridViewCellStyle22;
            this.开头号码.HeaderText = "开头号码";
            this.开头号码.Name = "开头号码";
            this.开头号码.ReadOnly = true;
            this.开头号码.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.开头号码.Width = 80;
            // 
            // 号码位长
            // 
            this.号码位长.DataPropertyName = "NumLength";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.号码位长.DefaultCellStyle = dataGridViewCellStyle23;
            this.号码位长.HeaderText = "号码位长";
            this.号码位长.Name = "号码位长";
            this.号码位长.ReadOnly = true;
            this.号码位长.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.号码位长.Width = 80;
            // 
            // 删除位长
            // 
            this.删除位长.DataPropertyName = "DelLength";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.删除位长.DefaultCellStyle = dataGridViewCellStyle24;
            this.删除位长.HeaderText = "删除位长";
            this.删除位长.Name = "删除位长";
            this.删除位长.ReadOnly = true;
            this.删除位长.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.删除位长.Width = 80;
            // 
            // NumberFilterID
            // 
            this.NumberFilterID.DataPropertyName = "NumberFilterID";
            this.NumberFilterID.HeaderText = "NumberFilterID";
            this.NumberFilterID.Name = "NumberFilterID";
            this.NumberFilterID.Visible = false;
            // 
            // btnDeleteIncoming
            // 
            this.btnDeleteIncoming.Image = global::BillCommon.Properties.Resources.Delete;
            this.btnDeleteIncoming.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteIncoming.Location = new System.Drawing.Point(62, 18);
            this.btnDeleteIncoming.Name = "btnDeleteIncoming";
            this.btnDeleteIncoming.Size = new System.Drawing.Size(54, 23);
            this.btnDeleteIncoming.TabIndex = 2;
            this.btnDeleteIncoming.Text = "删除";
            this.btnDeleteIncoming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeleteIncoming.UseVisualStyleBackColor = true;
            this.btnDeleteIncoming.Click += new System.EventHandler(this.btnDeleteIncoming_Click);
            // 
            // btnAddIncoming
            // 
            this.btnAddIncoming.Image = global::BillCommon.Properties.Resources.Add;
            this.btnAddIncoming.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddIncoming.Location = new System.Drawing.Point(5, 18);
            this.btnAddIncoming.Name = "btnAddIncoming";
            this.btnAddIncoming.Size = new System.Drawing.Size(54, 23);
            this.btnAddIncoming.TabIndex = 1;
            this.btnAddIncoming.Text = "新增";
            this.btnAddIncoming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddIncoming.UseVisualStyleBackColor = true;
            this.btnAddIncoming.Click += new System.EventHandler(this.btnAddIncoming_Click);
            // 
            // gbExhaled
            // 
            this.gbExhaled.Controls.Add(this.dgvExhaled);
            this.gbExhaled.Controls.Add(this.btnDeleteExhaled);
            this.gbExhaled.Controls.Add(this.btnAddExhaled);
            this.gbExhaled.Location = new System.Drawing.Point(371, 277);
            this.gbExhaled.Name = "gbExhaled";
            this.gbExhaled.Size = new System.Drawing.Size(317, 188);
            this.gbExhaled.TabIndex = 334;
            this.gbExhaled.TabStop = false;
            this.gbExhaled.Text = "呼出号码匹配规则";
            this.gbExhaled.Visible = false;
            // 
            // dgvExhaled
            // 
            this.dgvExhaled.AllowUserToAddRows = false;
            this.dgvExhaled.AllowUserToDeleteRows = false;
            this.dgvExhaled.AllowUserToResizeRows = false;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.dgvExhaled.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle25;
            this.dgvExhaled.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvExhaled.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExhaled.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle26;
            this.dgvExhaled.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvExhaled.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckO,
            this.HeadNumO,
            this.NumLengthO,
            this.DelLengthO,
            this.dataGridViewTextBoxColumn4});
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExhaled.DefaultCellStyle = dataGridViewCellStyle27;
            this.dgvExhaled.EnableHeadersVisualStyles = false;
            this.dgvExhaled.GridColor = System.Drawing.SystemColors.MenuBar;
            this.dgvExhaled.Location = new System.Drawing.Point(6, 44);
            this.dgvExhaled.MultiSelect = false;
            this.dgvExhaled.Name = "dgvExhaled";
            this.dgvExhaled.RowHeadersVisible = false;
            this.dgvExhaled.RowTemplate.Height = 23;
            this.dgvExhaled.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExhaled.Size = new System.Drawing.Size(305, 135);
            this.dgvExhaled.TabIndex = 12;
            this.dgvExhaled.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExhaled_CellDoubleClick);
            // 
            // CheckO
            // 
            this.CheckO.HeaderText = "选择";
            this.CheckO.Name = "CheckO";
            this.CheckO.Width = 50;
            // 
            // HeadNumO
            // 
            this.HeadNumO.DataPropertyName = "HeadNum";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.HeadNumO.DefaultCellStyle = dataGridViewCellStyle15;
            this.HeadNumO.HeaderText = "开头号码";
            this.HeadNumO.Name = "HeadNumO";
            this.HeadNumO.ReadOnly = true;
            this.HeadNumO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HeadNumO.Width = 80;
            // 
            // NumLengthO
            // 
            this.NumLengthO.DataPropertyName = "NumLength";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NumLengthO.DefaultCellStyle = dataGridViewCellStyle14;
            this.NumLengthO.HeaderText = "号码位长";
            this.NumLengthO.Name = "NumLengthO";
            this.NumLengthO.ReadOnly = true;
            this.NumLengthO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumLengthO.Width = 80;
            // 
            // DelLengthO
            // 
            this.DelLengthO.DataPropertyName = "DelLength";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DelLengthO.DefaultCellStyle = dataGridViewCellStyle28;
            this.DelLengthO.HeaderText = "删除位长";
            this.DelLengthO.Name = "DelLengthO";
            this.DelLengthO.ReadOnly = true;
            this.DelLengthO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DelLengthO.Width = 80;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "NumberFilterID";
            this.dataGridViewTextBoxColumn4.HeaderText = "NumberFilterID";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // btnDeleteExhaled
            // 
            this.btnDeleteExhaled.Image = global::BillCommon.Properties.Resources.Delete;
            this.btnDeleteExhaled.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteExhaled.Location = new System.Drawing.Point(62, 18);
            this.btnDeleteExhaled.Name = "btnDeleteExhaled";
            this.btnDeleteExhaled.Size = new System.Drawing.Size(54, 23);
            this.btnDeleteExhaled.TabIndex = 11;
            this.btnDeleteExhaled.Text = "删除";
            this.btnDeleteExhaled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeleteExhaled.UseVisualStyleBackColor = true;
            this.btnDeleteExhaled.Click += new System.EventHandler(this.btnDeleteExhaled_Click);
            // 
            // btnAddExhaled
            // 
            this.btnAddExhaled.Image = global::BillCommon.Properties.Resources.Add;
            this.btnAddExhaled.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddExhaled.Location = new System.Drawing.Point(5, 18);
            this.btnAddExhaled.Name = "btnAddExhaled";
            this.btnAddExhaled.Size = new System.Drawing.Size(54, 23);
            this.btnAddExhaled.TabIndex = 10;
            this.btnAddExhaled.Text = "新增";
            this.btnAddExhaled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddExhaled.UseVisualStyleBackColor = true;
            this.btnAddExhaled.Click += new System.EventHandler(this.btnAddExhaled_Click);
            // 
            // gbMonitor
            // 
            this.gbMonitor.Controls.Add(this.nudPort);
            this.gbMonitor.Controls.Add(this.label108);
            this.gbMonitor.Location = new System.Drawing.Point(16, 63);
            this.gbMonitor.Name = "gbMonitor";
            this.gbMonitor.Size = new System.Drawing.Size(317, 49);
            this.gbMonitor.TabIndex = 333;
            this.gbMonitor.TabStop = false;
            this.gbMonitor.Text = "本机监听信息";
            // 
            // nudPort
            // 
            this.nudPort.Location = new System.Drawing.Point(122, 18);
            this.nudPort.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new System.Drawing.Size(141, 21);
            this.nudPort.TabIndex = 327;
            // 
            // label108
            // 
            this.label108.AutoSize = true;
            this.label108.Location = new System.Drawing.Point(75, 21);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(41, 12);
            this.label108.TabIndex = 317;
            this.label108.Text = "端口号";
            // 
            // gbConnection
            // 
            this.gbConnection.Controls.Add(this.label109);
            this.gbConnection.Controls.Add(this.button6);
            this.gbConnection.Controls.Add(this.nudPBXPortI);
            this.gbConnection.Controls.Add(this.txtPBXAddressI);
            this.gbConnection.Controls.Add(this.txtPBXPassWordI);
            this.gbConnection.Controls.Add(this.label110);
            this.gbConnection.Controls.Add(this.txtPBXUserNameI);
            this.gbConnection.Controls.Add(this.label111);
            this.gbConnection.Controls.Add(this.label126);
            this.gbConnection.Location = new System.Drawing.Point(15, 115);
            this.gbConnection.Name = "gbConnection";
            this.gbConnection.Size = new System.Drawing.Size(318, 139);
            this.gbConnection.TabIndex = 332;
            this.gbConnection.TabStop = false;
            this.gbConnection.Text = "网关连接设置";
            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.Location = new System.Drawing.Point(76, 41);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(41, 12);
            this.label109.TabIndex = 326;
            this.label109.Text = "端口号";
            // 
            // button6
            // 
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button6.Location = new System.Drawing.Point(123, 113);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(56, 23);
            this.button6.TabIndex = 325;
            this.button6.Text = "测试";
            this.button6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click_1);
            // 
            // nudPBXPortI
            // 
            this.nudPBXPortI.Location = new System.Drawing.Point(123, 39);
            this.nudPBXPortI.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudPBXPortI.Name = "nudPBXPortI";
            this.nudPBXPortI.Size = new System.Drawing.Size(141, 21);
            this.nudPBXPortI.TabIndex = 1;
            this.nudPBXPortI.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // txtPBXAddressI
            // 
            this.txtPBXAddressI.Location = new System.Drawing.Point(123, 14);
            this.txtPBXAddressI.Name = "txtPBXAddressI";
            this.txtPBXAddressI.Size = new System.Drawing.Size(141, 21);
            this.txtPBXAddressI.TabIndex = 0;
            this.txtPBXAddressI.TextChanged += new System.EventHandler(this.txtPBXAddressI_TextChanged);
            // 
            // txtPBXPassWordI
            // 
            this.txtPBXPassWordI.Location = new System.Drawing.Point(123, 89);
            this.txtPBXPassWordI.Name = "txtPBXPassWordI";
            this.txtPBXPassWordI.PasswordChar = '*';
            this.txtPBXPassWordI.Size = new System.Drawing.Size(141, 21);
            this.txtPBXPassWordI.TabIndex = 3;
            this.txtPBXPassWordI.Text = "admin";
            // 
            // label110
            // 
            this.label110.AutoSize = true;
            this.label110.Location = new System.Drawing.Point(76, 18);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(41, 12);
            this.label110.TabIndex = 316;
            this.label110.Text = "IP地址";
            // 
            // txtPBXUserNameI
            // 
            this.txtPBXUserNameI.Location = new System.Drawing.Point(123, 64);
            this.txtPBXUserNameI.Name = "txtPBXUserNameI";
            this.txtPBXUserNameI.Size = new System.Drawing.Size(141, 21);
            this.txtPBXUserNameI.TabIndex = 2;
            this.txtPBXUserNameI.Text = "admin";
            // 
            // label111
            // 
            this.label111.AutoSize = true;
            this.label111.Location = new System.Drawing.Point(76, 68);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(41, 12);
            this.label111.TabIndex = 318;
            this.label111.Text = "用户名";
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Location = new System.Drawing.Point(88, 93);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(29, 12);
            this.label126.TabIndex = 319;
            this.label126.Text = "密码";
            // 
            // btnSaveSIP
            // 
            this.btnSaveSIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveSIP.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveSIP.Image")));
            this.btnSaveSIP.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveSIP.Location = new System.Drawing.Point(8, 6);
            this.btnSaveSIP.Name = "btnSaveSIP";
            this.btnSaveSIP.Size = new System.Drawing.Size(54, 24);
            this.btnSaveSIP.TabIndex = 310;
            this.btnSaveSIP.Text = "保存";
            this.btnSaveSIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveSIP.UseVisualStyleBackColor = true;
            this.btnSaveSIP.Click += new System.EventHandler(this.btnSaveSIP_Click);
            // 
            // cbSIP
            // 
            this.cbSIP.AutoSize = true;
            this.cbSIP.Location = new System.Drawing.Point(17, 39);
            this.cbSIP.Name = "cbSIP";
            this.cbSIP.Size = new System.Drawing.Size(48, 16);
            this.cbSIP.TabIndex = 309;
            this.cbSIP.Tag = "enable";
            this.cbSIP.Text = "启用";
            this.cbSIP.UseVisualStyleBackColor = true;
            this.cbSIP.CheckedChanged += new System.EventHandler(this.cbSIP_CheckedChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.cbTFJ);
            this.tabPage5.Controls.Add(this.btnSaveRegulate);
            this.tabPage5.Controls.Add(this.panel9);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(575, 695);
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "停复机控制";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // cbTFJ
            // 
            this.cbTFJ.AutoSize = true;
            this.cbTFJ.Location = new System.Drawing.Point(17, 39);
            this.cbTFJ.Name = "cbTFJ";
            this.cbTFJ.Size = new System.Drawing.Size(48, 16);
            this.cbTFJ.TabIndex = 324;
            this.cbTFJ.Tag = "enable";
            this.cbTFJ.Text = "启用";
            this.cbTFJ.UseVisualStyleBackColor = true;
            this.cbTFJ.CheckedChanged += new System.EventHandler(this.cbTFJ_CheckedChanged);
            // 
            // btnSaveRegulate
            // 
            this.btnSaveRegulate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveRegulate.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveRegulate.Image")));
            this.btnSaveRegulate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveRegulate.Location = new System.Drawing.Point(8, 6);
            this.btnSaveRegulate.Name = "btnSaveRegulate";
            this.btnSaveRegulate.Size = new System.Drawing.Size(54, 24);
            this.btnSaveRegulate.TabIndex = 305;
            this.btnSaveRegulate.Text = "保存";
            this.btnSaveRegulate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveRegulate.UseVisualStyleBackColor = true;
            this.btnSaveRegulate.Click += new System.EventHandler(this.btnSaveRegulate_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.groupBox11);
            this.panel9.Controls.Add(this.groupBox16);
            this.panel9.Controls.Add(this.groupBox17);
            this.panel9.Controls.Add(this.label63);
            this.panel9.Controls.Add(this.rbNOSupport);
            this.panel9.Controls.Add(this.rbSupport);
            this.panel9.Controls.Add(this.label68);
            this.panel9.Controls.Add(this.txtModel);
            this.panel9.Controls.Add(this.groupBox9);
        }
    }
}
