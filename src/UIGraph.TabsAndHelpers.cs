using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    partial class UIGraph
    {
        /// <summary>
        /// Set part of form location
        /// </summary>
        private void SetXAxLabelLocation()
        {
            // The time labels sit 10 px below the axis strip and the date labels 25 px below it.
            // Each following label is placed one fifth of the graph width to the right of the
            // previous one.
            System.Drawing.Point point12 = new System.Drawing.Point(pictureBox12XAx.Location.X, pictureBox12XAx.Location.Y + 10);
            label18XAx1.Location = point12;
            // This label is centred at half the graph width, minus 15 px.
            System.Drawing.Point point13 = new System.Drawing.Point(label18XAx1.Location.X + pictureBox8UIGraph.Width / 2 - 15, label17XAx.Location.Y);
            label17XAx.Location = point13;
            System.Drawing.Point point23 = new System.Drawing.Point(pictureBox12XAx.Location.X, pictureBox12XAx.Location.Y + 25);
            label42Xday1.Location = point23;
            // The time labels step by width/5 - 10 and the date labels by width/5 - 14. Each step
            // is relative to the label before it, so the order of these assignments matters.
            System.Drawing.Point point = new System.Drawing.Point(label18XAx1.Location.X + pictureBox8UIGraph.Width / 5 - 10, label18XAx1.Location.Y);
            label19XAx2.Location = point;
            System.Drawing.Point point21 = new System.Drawing.Point(label42Xday1.Location.X + pictureBox8UIGraph.Width / 5 - 14, label42Xday1.Location.Y);
            label43Xday2.Location = point21;
            System.Drawing.Point point2 = new System.Drawing.Point(label19XAx2.Location.X + pictureBox8UIGraph.Width / 5 - 10, label19XAx2.Location.Y);
            label20XAx3.Location = point2;
            System.Drawing.Point point19 = new System.Drawing.Point(label43Xday2.Location.X + pictureBox8UIGraph.Width / 5 - 14, label43Xday2.Location.Y);
            label44Xday3.Location = point19;
            System.Drawing.Point point3 = new System.Drawing.Point(label20XAx3.Location.X + pictureBox8UIGraph.Width / 5 - 10, label20XAx3.Location.Y);
            label21XAx4.Location = point3;
            System.Drawing.Point point17 = new System.Drawing.Point(label44Xday3.Location.X + pictureBox8UIGraph.Width / 5 - 14, label44Xday3.Location.Y);
            label45Xday4.Location = point17;
            System.Drawing.Point point4 = new System.Drawing.Point(label21XAx4.Location.X + pictureBox8UIGraph.Width / 5 - 10, label21XAx4.Location.Y);
            label22XAx5.Location = point4;
            System.Drawing.Point point15 = new System.Drawing.Point(label45Xday4.Location.X + pictureBox8UIGraph.Width / 5 - 14, label45Xday4.Location.Y);
            label46Xday5.Location = point15;
            System.Drawing.Point point5 = new System.Drawing.Point(label22XAx5.Location.X + pictureBox8UIGraph.Width / 5 - 10, label22XAx5.Location.Y);
            label23XAx6.Location = point5;
            System.Drawing.Point point14 = new System.Drawing.Point(label46Xday5.Location.X + pictureBox8UIGraph.Width / 5 - 14, label46Xday5.Location.Y);
            label47Xday6.Location = point14;
        }

        /// <summary>
        /// Set a part of the form
        /// </summary>
        private float InitSetPYAxisLabel(List<System.Windows.Forms.Label> label, float max, float min)
        {
            int num = 0;
            // The span is a fifth of the range. For example, min 0 and max 1013 give 202.6, so the
            // labels read 0, 202.6, 405.2 and so on. The sixth label lands on max.
            YPSpanNow = (max - min) / 5.0F;

            foreach (System.Windows.Forms.Label lab in label)
            {
                var val = System.Math.Round(min + YPSpanNow * num, 1, System.MidpointRounding.AwayFromZero).ToString();
                // The value is already rounded to one decimal, and the substring keeps at most one
                // digit after the point. Without a "." the text is used as is.
                int index = val.IndexOf(".");
                //targeted the decimal point
                if (index > 0)
                    lab.Text = val.Substring(0, index + 2);
                else
                    lab.Text = val;
                num++;

            }
            return YPSpanNow;
        }
        /// <summary>
        /// Set X-axels lavel
        /// </summary>
        private void SetXAxisLabels()
        {
            int i = 0;
            DateTime xlabeltime;
            xlabeltime = new DateTime();

            lock (LockClass._lock_WholeData)
            {
                // The range snaps to the data only when it overhangs the data on both sides. Then
                // it starts at the first sample and spans DIV_NUM_X divisions.
                if ( WholeData.Any() )
                    if ( StartXAx < WholeData[0].DateTimeMeasure && EndXAx > WholeData[_wholedata_count - 1].DateTimeMeasure )
                    {
                        StartXAx = WholeData[0].DateTimeMeasure;
                        EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                    }
            }
            xlabeltime = StartXAx;

            foreach (System.Windows.Forms.Label xlo in XAx)
            {
                // "T" and "d" follow the current culture. XAxDay is indexed alongside XAx, so it
                // needs at least as many labels.
                xlo.Text = xlabeltime.ToString( "T" );
                XAxDay[i].Text = xlabeltime.ToString( "d" );
                xlo.Refresh();
                XAxDay[i].Refresh();
                xlabeltime += XTimeSpan;
                i++;
            }
        }

        /// <summary>
        /// Make a blank screen
        /// </summary>
        private void TrendClear()
        {
            int width = pictureBox8UIGraph.Width;
            int width4 = pictureBox8UIGraph.Height;

            // A Bitmap with a zero size throws ArgumentException, which can happen when the box
            // has been shrunk to nothing. 1 px is used instead.
            if ( width == 0 )             //ERR
                width = 1;
            if ( width4 == 0 )             //ERR
                width4 = 1;

            System.Drawing.Image old = pictureBox8UIGraph.Image;
            pictureBox8UIGraph.Image = new System.Drawing.Bitmap( width, width4 );
            // The old image is disposed only after it has been replaced, so the box never holds a
            // disposed image.
            if ( old != null ) old.Dispose();
            System.Drawing.Graphics gra = System.Drawing.Graphics.FromImage( this.pictureBox8UIGraph.Image );
            pictureBox8UIGraph.BackColor = BACK_COLOR;

            DrawScale( gra );

            gra.Dispose();
        }

        private void RenewXAxisIfCommunication()
        {
            AllData firstData = new AllData();
            AllData lastData = new AllData();
            int select_tab_index = Instance.ActiveTabIndex;
            if ( Instance.GetTabsetsCommunicatoinF( select_tab_index ) )
            {
                TimeSpan dataSpan, graphedDataSpan;
                lock ( LockClass._lock_WholeData )
                {
                    int wh_count = _wholedata_count;
                    // Two samples are needed to measure a span. The copies are taken under the
                    // lock so they can be used after it is released.
                    if ( wh_count > 1 )
                    {
                        firstData = WholeData[ 0 ].DeepCopyMyData();
                        lastData = WholeData[ wh_count - 1 ].DeepCopyMyData();
                    }
                    else
                        return;
                }
                dataSpan = new TimeSpan();
                graphedDataSpan = new TimeSpan();
                dataSpan = lastData.DateTimeMeasure - firstData.DateTimeMeasure;
                lock ( LockClass._lock_TabSets )
                {
                    graphedDataSpan = MultiplyTimeSpan( Instance.TabSets[ select_tab_index ].XSpanL, DIV_NUM_X );
                    // Once the data is longer than the graph, the right edge follows the newest
                    // sample. For example, with 10 s per division and 6 divisions, 90 s of data
                    // show the newest 60 s.
                    if ( graphedDataSpan <= dataSpan && RenewDisplayF )
                    {
                        Instance.TabSets[ select_tab_index ].EndXAxL = lastData.DateTimeMeasure;
                        Instance.TabSets[ select_tab_index ].StartXAxL = Instance.TabSets[ select_tab_index ].EndXAxL - MultiplyTimeSpan( Instance.TabSets[ select_tab_index ].XSpanL, DIV_NUM_X );
                    }
                    else if ( RenewDisplayF )
                    {
                        // The data is shorter than the graph, so it is drawn from the first sample
                        // on. When RenewDisplayF is off, the stored range is left alone but still
                        // copied below.
                        Instance.TabSets[ select_tab_index ].StartXAxL = firstData.DateTimeMeasure;
                        Instance.TabSets[ select_tab_index ].EndXAxL = Instance.TabSets[ select_tab_index ].StartXAxL + MultiplyTimeSpan( Instance.TabSets[ select_tab_index ].XSpanL, DIV_NUM_X );
                    }

                    StartXAx = Instance.TabSets[ select_tab_index ].StartXAxL;
                    EndXAx = Instance.TabSets[ select_tab_index ].EndXAxL;
                    XTimeSpan = Instance.TabSets[ select_tab_index ].XSpanL;
                }
                RefleshXTSpanTBox();
            }
        }

        private void SetEntity()
        {
            // With no data the units, scale and axis are left unchanged.
            if ( _wholedata_count == 0)
                return;

            lock ( LockClass._lock_TabSets )
            {
                comboBoxPEntity1.SelectedIndex = TabSets[ ActiveTabIndex ].PressIndexL;
                comboBoxTEntity1.SelectedIndex = TabSets[ ActiveTabIndex ].TempIndexL;
            }
            SetPStartEndSpanAtTabChg();
            SetPressureMax();
            if ( _wholedata_count >= 1 )
            {
                lock ( LockClass._lock_WholeData )
                {
                    // The units are taken from the newest row.
                    TDataEntity = WholeData[ _wholedata_count - 1 ].TDataEntity;
                    PressCofficient = DecideCoefficientP( WholeData[ _wholedata_count - 1 ].PDataEntity );
                }
            }

            //get correction values
            TCorrectionValue = DecideCoefficientT();
            YPSpanNow = ( EndYPAx - StartYPAx ) / DIV_NUM_Y;
            InitSetPYAxisLabel( YAxP, EndYPAx, StartYPAx );
            RenewPressAxis( pictureBox8UIGraph.Height );
            lock ( LockClass._lock_TabSets )
            {
                // OldPressEntityL is rewritten only when it is already nonzero, and it stores the
                // 1-based unit index.
                if ( TabSets[ ActiveTabIndex ].OldPressEntityL != 0 )
                    TabSets[ ActiveTabIndex ].OldPressEntityL = comboBoxPEntity1.SelectedIndex + 1;
                if ( TabSets[ ActiveTabIndex ].ReNewDisplayFL != RenewDisplayF )
                    RenewDisplayF = TabSets[ ActiveTabIndex ].ReNewDisplayFL;
            }
        }

        private void SetPStartEndSpanAtTabChg()
        {
            // Indexes outside 0–4, including -1 for no selection, leave PressIndexL unchanged.
            switch ( comboBoxPEntity1.SelectedIndex )
            {
                case 0:
                    lock ( LockClass._lock_TabSets )
                    {
                        TabSets[ ActiveTabIndex ].PressIndexL = 0;

                    }
                    break;
                case 1:
                    lock ( LockClass._lock_TabSets )
                    {
                        TabSets[ ActiveTabIndex ].PressIndexL = 1;
                    }
                    break;
                case 2:
                    lock ( LockClass._lock_TabSets )
                    {
                        TabSets[ ActiveTabIndex ].PressIndexL = 2;
                    }
                    break;
                case 3:
                    lock ( LockClass._lock_TabSets )
                    {
                        TabSets[ ActiveTabIndex ].PressIndexL = 3;
                    }
                    break;
                case 4:
                    lock ( LockClass._lock_TabSets )
                    {
                        TabSets[ ActiveTabIndex ].PressIndexL = 4;
                    }
                    break;
            }
        }

        private void SetPressureMax()
        {

            // A Data_P_EntityL of 0 or below falls back to unit 1.
            int p_enti_index = 1;

            lock ( LockClass._lock_TabSets )
            {
                if ( TabSets[ ActiveTabIndex ].Data_P_EntityL > 0 )
                    p_enti_index = TabSets[ ActiveTabIndex ].Data_P_EntityL;
            }

            // Values outside 1–5 leave PressureMax at its previous value.
            switch ( p_enti_index )
            {
                case 1:
                    PressureMax = P_MBAR_HPA_MAX;
                    break;
                case 2:
                    PressureMax = 110f;
                    break;
                case 3:
                    PressureMax = P_MBAR_HPA_MAX;
                    break;
                case 4:
                    PressureMax = P_TORR_MMHG_MAX;
                    break;
                case 5:
                    PressureMax = P_TORR_MMHG_MAX;
                    break;
            }
            lock ( LockClass._lock_TabSets )
            {
                PressCofficient = DecideCoefficientP( p_enti_index );
            }
            // For example, a PressureMax of 110 gives a span limit of 22.
            PressSpanMax = ( PressureMax - 0.0F ) / 5.0F;
            SetPStartEndSpanTabChg();
        }

        private void SetPStartEndSpanTabChg()
        {
            // Autoscale is ignored while homing is checked.
            if ( GetTabsetsAutoScaleF( ActiveTabIndex ) && !checkBoxHoming.Checked )
            {
                button2AutoScale_Click_Substance();
                lock ( LockClass._lock_TabSets )
                {
                    StartYPAx = TabSets[ ActiveTabIndex ].StartPYAxL;
                }

                EndYPAx = (int)( PressureMax * PressCofficient );
                YPSpanNow = ( EndYPAx - StartYPAx) / DIV_NUM_Y;
                while ( _under_Autoscale_button )
                { }
                button2AutoScale_Click_Substance();
            }
            else
            {
                lock ( LockClass._lock_TabSets )
                {
                    StartYPAx = TabSets[ ActiveTabIndex ].StartPYAxL;
                    EndYPAx = TabSets[ ActiveTabIndex ].EndPYAxL;
                    // The end is clamped to full scale in display units and written back to the
                    // tab.
                    if ( EndYPAx > PressureMax * PressCofficient )
                    {
                        TabSets[ ActiveTabIndex ].EndPYAxL = PressureMax * PressCofficient;
                        EndYPAx = PressureMax * PressCofficient;
                    }

                    // The span is rounded to a whole number and the end is rebuilt from it. For
                    // example, 0 to 1013 with DIV_NUM_Y of 5 gives 202.6, rounded to 203, so the
                    // end becomes 1015.
                    YPSpanNow = (int)System.Math.Round((double)( ( EndYPAx - StartYPAx ) / DIV_NUM_Y ), System.MidpointRounding.AwayFromZero);
                    EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
                }
            }
        }

        private void ChangePens()
        {
            for ( int i = 0; i < 7; i++ )
            {
                WriteLinePenPictureBox();
            }
        }

        private void StopRapid() //jump function
        {
            // With both at zero, the per-second axis shift in On1STimer_Elapsed stops.
            RapidTraverse = new TimeSpan( 0, 0, 0, 0 );
            QuickReturn = new TimeSpan( 0, 0, 0, 0 );
        }
        private void SetToolStripMenuItem()
        {
            // Deleting display data is only offered for tabs that can communicate.
            if ( GetTabsetsCanCommunicationF( ActiveTabIndex ) )
            {
                this.表示データの削除ToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.表示データの削除ToolStripMenuItem.Enabled = false;
            }
        }
        private void SetcontextMenuStrip()
        {
            if ( !GetTabsetsCanCommunicationF( ActiveTabIndex ) )
            {
                this.表示データの削除ToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.表示データの削除ToolStripMenuItem.Enabled = true;
            }
        }
        private void UIGraph_MouseUp( object sender, MouseEventArgs e )
        {
            // A left click on the form hides an open context menu.
            if ( this.contextMenuStrip1.Visible && e.Button == MouseButtons.Left )
                this.contextMenuStrip1.Visible = false;
        }

        private void 閉じるToolStripMenuItem_Click( object sender, EventArgs e )
        {
            int selIndex = ActiveTabIndex;
            // A communicating tab cannot be closed, and at least one tab always remains.
            if ( GetTabsetsCommunicatoinF( ActiveTabIndex ) )
            {
                System.Windows.Forms.MessageBox.Show( "通信中は閉じることはできません。", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );
            }
            else
            {
                DialogResult dialogResult = DialogResult.None;

                int tabset_count = TabsetsCount();
                if ( tabset_count >= 2 )
                {
                    dialogResult = System.Windows.Forms.MessageBox.Show( "選択されているタブを閉じますか？", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
                    if ( dialogResult == DialogResult.Yes )
                    {
                        CloseTab( selIndex );
                    }
                    else if ( dialogResult == DialogResult.No )
                    {
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show( "最後のタブは閉じられません。", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );
                }
            }
        }
        private void CloseTab( int index )
        {
            foreach ( System.Windows.Forms.TextBox text1 in this._textbox_save_serialno )
            {
                if ( GetTabsetsSerialNoL( this.ActiveTabIndex ) == text1.Text )
                    text1.Text = "";
            }

            // The selection moves off the closing tab first: tab 1 when closing tab 0, otherwise
            // tab 0.
            this.tabControl1.SelectedIndex = ( index == 0 ) ? 1 : 0;
            this.ActiveTabIndex = this.tabControl1.SelectedIndex;

            // The history file is kept if another process still has it open.
            if ( !IsFileLocked( GetTabsetsHisFileFllPathL( index ) ) )
                System.IO.File.Delete( GetTabsetsHisFileFllPathL( index ) );

            lock ( LockClass._lock_TabSets )
            {
                // release resource
                if ( TabSets[ index ].ConnectL != null )
                    TabSets[ index ].ConnectL.Dispose();
                if ( TabSets[ index ].ConectSlaveL != null)
                    TabSets[ index ].ConectSlaveL.Dispose();
                if ( TabSets[ index ].DisconnectL != null )
                    TabSets[ index ].DisconnectL.Dispose();

                // At least one TabSets entry is always kept.
                if ( TabSets.Count != 1 )
                    TabSets.RemoveAt( index );
            }

            lock( LockClass._lock_NvcMon )
                NvcMonList.RemoveAt( index );

            // The last page is never removed. It is renamed instead.
            if ( tabControl1.TabPages.Count > 1 )
                tabControl1.TabPages.Remove( tabControl1.TabPages[ index ] );
            else
                tabControl1.TabPages[ 0 ].Text = "Serial_No";

            // This is read again because removing a page before the selected one lowers the
            // selected index.
            this.ActiveTabIndex = this.tabControl1.SelectedIndex;
        }

        private void ファイルを開くToolStripMenuItem_Click( object sender, EventArgs e )
        {
            開くOToolStripMenuItem_Click_Substance();
        }

        private void 全画面拡大表示toolStripMenuItem_Click( object sender, EventArgs e )
        {
            PowerExtendedScreen();
        }

        private void PowerExtendedScreen()
        {
            System.Drawing.Point point5 = new System.Drawing.Point( this.pictureBox8UIGraph.Width - 1, this.pictureBox8UIGraph.Height );

            float TDataCoffL = 0.0f;
            //Save Checkbox data
            SaveCheckboxChecked();

            ExtensionAllData row = new ExtensionAllData();
            /*variable row*/
            row.PEntity = comboBoxPEntity1.Text;
            row.TEntity = comboBoxTEntity1.Text;
            row.ExStartX = StartXAx;
            row.ExEndX = EndXAx;
            // This is a copy of the rows in the current X range, taken before the axis values
            // below are captured.
            row.ExAlDat = SetPowerExDisplayData( row.ExStartX, row.ExEndX );
            lock ( LockClass._lock_TabSets )
            {
                row.ExDataPen = TabSets[ ActiveTabIndex ].PenSetsL.ToList<System.Drawing.Pen>();
            }

            // Order: a fixed false entry, then the temperature, pressure and revolution axes.
            row.ExAxisVisible = new List<bool>();
            row.ExAxisVisible.Add( false );
            row.ExAxisVisible.Add( this.pictureBox11TempAx.Visible );
            row.ExAxisVisible.Add( this.pictureBox10PressAx.Visible );
            row.ExAxisVisible.Add( this.pictureBox9RevAx.Visible );

            row.ExAxisOrder = GetAxisOrder();

            //no data in the shown range: no first sample (and CheckMaxDisplayNum opens nothing)
            if ( row.ExAlDat.Any() )
                TDataCoffL = DecideAxCoffT( row.ExAlDat[ 0 ].TDataEntity );

            row.ExStartR = StartYRAx;
            row.ExEndR = EndYRAx;

            row.ExStartP = StartYPAx;
            row.ExEndP = EndYPAx;

            //1.0.0.23
            row.ExStartT = StartYTAx + TDataCoffL;
            row.ExEndT = EndYTAx + TDataCoffL;
            /*variable row*/

            row = CompensatePressTemp( row );
            //judge max displaynum
            row = CheckMaxDisplayNum( row );

            EraseEnclosure();
        }

        private List<AllData> SetPowerExDisplayData( System.DateTime start, System.DateTime end )
        {
            List<AllData> pow_ex_alldata = new List<AllData>();
            List<string> pow_ex_serialno = new List<string>();
            // 10 s is added on each side so the lines run to the edges of the range.
            TimeSpan margin = new TimeSpan( 0, 0, 0, 10 );

            //find past data
            int endindex = 0;
            foreach ( AllData dat in _file_content )
            {
                if ( _file_content[ 0 ].DateTimeMeasure >= start || dat.DateTimeMeasure <= start )
                {
                    lock ( LockClass._lock_WholeData )
                    {
                        for ( int i = endindex * A_CONTENT_DATA_NUM; i < _wholedata_count - A_CONTENT_DATA_NUM * endindex; i++ )
                        {
                            if ( WholeData[ i ].DateTimeMeasure >= start - margin && WholeData[ i ].DateTimeMeasure <= end + margin )
                            {
                                pow_ex_alldata.Add( WholeData[ i ].DeepCopyMyData() );
                            }
                            else if ( WholeData[ i ].DateTimeMeasure > end ) break;
                        }
                    }
                    // Only the first index entry that meets the condition is scanned.
                    break;
                }
                endindex++;
            }
            return pow_ex_alldata;
        }
        private void 表示データの削除ToolStripMenuItem_Click( object sender, EventArgs e )
        {
            DialogResult result = DialogResult.None;
            result = System.Windows.Forms.MessageBox.Show( GetTabsetsSerialNoL( ActiveTabIndex ) + "のDataを完全消去しますか？", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
            if ( result == DialogResult.Yes )                // yes
            {
                ReNewHistoricalData2();
                lock ( LockClass._lock_TabSets )
                {
                    // This is -1 when the list is empty, and the check below guards against that.
                    int last_set_index = TabSets[ ActiveTabIndex ].Last60SecBigAllData.Count - 1;

                    if ( last_set_index >= 0 && checkBox1AutoSelect.Checked && checkBoxMpress1.Checked && TabSets[ ActiveTabIndex ].Last60SecBigAllData[ last_set_index ].AllDataInBig.Mode == 0 )
                    {
                        // Index 5 is the mark-pressure line in the GetCheckBox order.
                        TabSets[ ActiveTabIndex ].DisplayCheckBoxL[ 5 ] = false;
                    }
                    TabSets[ ActiveTabIndex ].Last60SecBigAllData.Clear();
                    TabSets[ ActiveTabIndex ].FailWriteDatasTL.Clear();
                }
            }
        }
        public void ReNewHistoricalData()
        {
            string nocolon = RemoveDot( GetTabsetsSerialNoL( ActiveTabIndex ) );
            this.TempFileDeleatAndMake( GetTabsetsSerialNoL( ActiveTabIndex ), nocolon );

            // The file is recreated before the rows are cleared. The display is then rebuilt from
            // zero rows, which leaves it empty.
            ClearWholeData();

            GetNewDisplayData();

            // The autoscale action is only run when autoscale is off. The two methods differ only
            // in which autoscale action they call.
            if ( GetTabsetsAutoScaleF( ActiveTabIndex ) == false )
                this.button2AutoScale_Click_Substance();

            this.Refresh();
        }

        public void ReNewHistoricalData2()
        {
            string nocolon = RemoveDot( GetTabsetsSerialNoL( ActiveTabIndex ) );
            this.TempFileDeleatAndMake( GetTabsetsSerialNoL( ActiveTabIndex ), nocolon );

            ClearWholeData();

            GetNewDisplayData();

            if ( GetTabsetsAutoScaleF( ActiveTabIndex ) == false )
                this.button2AutoScale_Click_Substance2();

            this.Refresh();
        }
        private float DecideAxCoffT( int data_entity )
        {
            float axcoffT = 0.0F;

            // Only the selected temperature unit matters here: index 1 gives TEMP_GRADIENT and
            // every other index gives 0.
            if ( ( this.comboBoxTEntity1.SelectedIndex == 1 ) )
                axcoffT = TEMP_GRADIENT;
            return axcoffT;
        }

        private bool GetTabsetsAutoScaleF( int index )
        {
            bool flag;

            lock ( LockClass._lock_TabSets )
            {
                flag = TabSets[ index ].AutoScaleFL;
            }
            return flag;
        }

        private void SetTabsetsAutoScaleF( int index, bool value )
        {
            lock ( LockClass._lock_TabSets )
            {
                TabSets[ index ].AutoScaleFL = value;
            }
        }

        private bool GetTabsetsCanCommunicationF( int index )
        {
            bool flag;

            lock ( LockClass._lock_TabSets )
            {
                flag = TabSets[ index ].CanCommunicationFL;
            }
            return flag;
        }

        private void SetTabsetsCanCommunicationF( int index, bool value )
        {
            lock ( LockClass._lock_TabSets )
            {
                TabSets[ index ].CanCommunicationFL = value;
            }
        }
        private bool GetTabsetsCommunicatoinF( int index )
        {
            bool flag;

            lock ( LockClass._lock_TabSets )
            {
                flag = TabSets[ index ].CommunicatoinFL;
            }
            return flag;
        }

        private void SetTabsetsCommunicatoinF( int index, bool value )
        {
            lock ( LockClass._lock_TabSets )
            {
                TabSets[ index ].CommunicatoinFL = value;
            }
        }

        public bool GetTabsetsRecordF( int index )
        {
            bool flag;

            lock ( LockClass._lock_TabSets )
            {
                flag = TabSets[ index ].RecordFL;
            }
            return flag;
        }

        private void SetTabsetsRecordF( int index, bool value )
        {
            lock ( LockClass._lock_TabSets )
            {
                TabSets[ index ].RecordFL = value;
            }
        }

        public string GetTabsetsSerialNoL( int index )
        {
            string value = "";

            lock ( LockClass._lock_TabSets )
            {
                value = TabSets[ index ].SerialNoL;
            }
            return value;
        }

        private void SetTabsetsSerialNoL( int index, string value )
        {
            lock ( LockClass._lock_TabSets )
            {
                TabSets[ index ].SerialNoL = value;
            }
        }

        public string GetTabsetsHisFileFllPathL( int index )
        {
            string text1;

            lock ( LockClass._lock_TabSets )
            {
                text1 = TabSets[ index ].HistoricalFileFllPathL;
            }
            return text1;
        }

        private void SetTabsetsHisFileFllPathL( int index, string value )
        {
            lock ( LockClass._lock_TabSets )
            {
                TabSets[ index ].HistoricalFileFllPathL = value;
            }
        }

        private bool GetTabsetsSettingCheckBoxL( int tabindex, int CBoxindex )
        {
            bool flag;

            lock ( LockClass._lock_TabSets )
            {
                flag = TabSets[ tabindex ].SettingCheckBoxL[ CBoxindex ];
            }
            return flag;
        }
        private int TabsetsCount()
        {
            int tabset_count;
            lock ( LockClass._lock_TabSets )
            {
                tabset_count = TabSets.Count();
            }
            return tabset_count;
        }

        // shape the datetime some figure
        private DateTime CutFractionDatetimeMs( DateTime date )     //ms以下切り捨て
        {
            DateTime dt_before = new DateTime( date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, date.Kind );

            return dt_before;
        }

        private float DecideCoefficientT()
        {
            // TDisplayEntity is 1-based, like TDataEntity.
            TDisplayEntity = comboBoxTEntity1.SelectedIndex + 1;
            float tempcoffd;
            // An offset is returned only for the pairs 1→2 (+) and 2→1 (-). Equal units and any
            // other pair give 0.
            if ( TDataEntity == 1 && TDisplayEntity == 2 )
            {
                tempcoffd = TEMP_GRADIENT;
            }
            else if ( TDataEntity == 2 && TDisplayEntity == 1 )
            {
                tempcoffd = -TEMP_GRADIENT;
            }
            else tempcoffd = 0.0f;

            return tempcoffd;
        }
        private float DecideCoefficientT( int data_entity )
        {
            float tempcoffs = 0.0F;

            // Same unit gives 0. Otherwise, display index 0 subtracts TEMP_GRADIENT and any other
            // index adds it.
            if ( comboBoxTEntity1.SelectedIndex == data_entity - 1 )
                tempcoffs = 0.0F;
            else if ( comboBoxTEntity1.SelectedIndex == 0 )
            {
                tempcoffs = -TEMP_GRADIENT;
            }
            else
                tempcoffs = TEMP_GRADIENT;
            return tempcoffs;
        }
        private float DecideCoefficientToCelsius( int dataentity )
        {
            float tempcoffs = 0.0F;

            // Entity 1 needs no shift. Every other entity is shifted by TEMP_GRADIENT.
            if ( dataentity != 1 )
                tempcoffs = -TEMP_GRADIENT;
            return tempcoffs;
        }

        private float DecideCoefficientFromCelsius( int dataentity )
        {
            float tempcoffs = 0.0F;

            if ( dataentity != 1 )
                tempcoffs = TEMP_GRADIENT;
            return tempcoffs;
        }

        private float DecideCoefficientP( int p_entity)
        {
            float presscoff = 0.0F;
            // The rows follow the displayed unit (1-based) and the cases follow the data unit. The
            // result multiplies data values into display units. No selection or an unknown entity
            // gives 0. The tables for displays 1 and 3 are identical.
            if ( comboBoxPEntity1.SelectedIndex + 1 == 1 )
            {
                switch ( p_entity )
                {
                    case 1:
                        presscoff = 1.0f;
                        break;
                    case 2:
                        presscoff = 10.0f;
                        break;
                    case 3:
                        presscoff = 1.0f;
                        break;
                    case 4:
                        presscoff = 1.3332238f;
                        break;
                    case 5:
                        presscoff = 1.3332237f;
                        break;
                }
            }
            if ( comboBoxPEntity1.SelectedIndex + 1 == 2 )
            {
                switch ( p_entity )
                {
                    case 1:
                        presscoff = 0.1f;
                        break;
                    case 2:
                        presscoff = 1f;
                        break;
                    case 3:
                        presscoff = 0.1f;
                        break;
                    case 4:
                        presscoff = 0.13332239f;
                        break;
                    case 5:
                        presscoff = 0.13332237f;
                        break;
                }
            }
            if ( comboBoxPEntity1.SelectedIndex + 1 == 3 )
            {
                switch ( p_entity )
                {
                    case 1:
                        presscoff = 1.0f;
                        break;
                    case 2:
                        presscoff = 10.0f;
                        break;
                    case 3:
                        presscoff = 1.0f;
                        break;
                    case 4:
                        presscoff = 1.3332238f;
                        break;
                    case 5:
                        presscoff = 1.3332237f;
                        break;
                }
            }
            if ( comboBoxPEntity1.SelectedIndex + 1 == 4 )
            {
                switch ( p_entity )
                {
                    case 1:
                        presscoff = 0.7500616f;
                        break;
                    case 2:
                        presscoff = 7.5006156f;
                        break;
                    case 3:
                        presscoff = 0.7500616f;
                        break;
                    case 4:
                        presscoff = 1f;
                        break;
                    case 5:
                        presscoff = 0.9999999f;
                        break;
                }

            }
            if ( comboBoxPEntity1.SelectedIndex + 1 == 5 )
            {
                switch ( p_entity )
                {
                    case 1:
                        presscoff = 0.7500617f;
                        break;
                    case 2:
                        presscoff = 7.500617f;
                        break;
                    case 3:
                        presscoff = 0.7500617f;
                        break;
                    case 4:
                        presscoff = 1.0000001f;
                        break;
                    case 5:
                        presscoff = 1f;
                        break;
                }
            }
            return presscoff;
        }

        public static System.TimeSpan DivisionTimeSpan( System.TimeSpan dt, int div )
        {
            // Whole seconds are kept and the result is at least 1 s. For example, 60 s / 7 = 8.57,
            // which gives 8 s. 90000 s / 1 gives 1 day 1 h.
            long total_sec = (long)( dt.TotalSeconds / div );
            int Day = (int)total_sec / 24 / 60 / 60;
            int Hour = (int)( total_sec - Day * 24 * 60 * 60 ) / 60 / 60;
            int Min = (int)( total_sec - Day * 24 * 60 * 60 - Hour * 60 * 60 ) / 60;
            int Sec = (int)( total_sec - Day * 24 * 60 * 60 - Hour * 60 * 60 - Min * 60 );
            System.TimeSpan ts = new System.TimeSpan( Day, Hour, Min, Sec );

            if ( ts <= new System.TimeSpan( 0, 0, 0, 1 ) )
                ts = new System.TimeSpan( 0, 0, 0, 1 );
            return ts;
        }
        public static System.TimeSpan MultiplyTimeSpan( System.TimeSpan dt, int mul )
        {
            // Fractional seconds are dropped before multiplying. For example, 1.5 s × 4 gives 4 s,
            // not 6 s.
            long total_sec = (long)dt.TotalSeconds;
            total_sec *= mul;
            int Day = (int)( total_sec / 24 / 60 / 60 );
            int Hour = (int)( total_sec - Day * 24 * 60 * 60 ) / 60 / 60;
            int Min = (int)( total_sec - Day * 24 * 60 * 60 - Hour * 60 * 60 ) / 60;
            int Sec = (int)total_sec - Day * 24 * 60 * 60 - Hour * 60 * 60 - Min * 60;
            return new System.TimeSpan( Day, Hour, Min, Sec );
        }

        public static System.TimeSpan MultiplyTimeSpan( System.TimeSpan dt, float mul )
        {
            // Here fractions are dropped only after multiplying, so 1.5 s × 4 gives 6 s. Float
            // holds about 7 significant digits.
            float total_sec = (float)dt.TotalSeconds;
            total_sec *= mul;
            int Day = (int)( total_sec / ( 24 * 60 * 60 ) );
            int Hour = (int)( ( total_sec - Day * 24 * 60 * 60 ) / ( 60 * 60 ) );
            int Min = (int)( ( total_sec - Day * 24 * 60 * 60 - Hour * 60 * 60 ) / 60 );
            int Sec = (int)total_sec - Day * 24 * 60 * 60 - Hour * 60 * 60 - Min * 60;
            return new System.TimeSpan( Day, Hour, Min, Sec );
        }
        protected override void WndProc( ref System.Windows.Forms.Message m )
        {

            switch ( m.Msg )
            {

                // The LParam of this message carries an NMHDR. On TCN_SELCHANGING, ActiveTabIndex
                // is still the outgoing tab, so its parameters are saved before the switch.
                case 0x004E:
                    RestoreMinimizedWindow();
                    UIGraph.NMHDR nmhdr1 = (UIGraph.NMHDR)System.Runtime.InteropServices.Marshal.PtrToStructure( m.LParam, typeof( UIGraph.NMHDR ) );
                    if ( nmhdr1.code == TCN_SELCHANGING )
                    {
                        lock ( LockClass._lock_TabSets )
                        {
                            TabSets[ ActiveTabIndex ].SetParameter();
                        }
                    }
                    break;
                // The first occurrence only sets the first flag. Every later one sets the second.
                case 0x0219:
                    if ( !_com_change_first_f )
                        _com_change_first_f = true;
                    else
                        _com_change_second_f = true;
                    break;
            }

            // The base handler always runs, so default processing continues.
            base.WndProc( ref m );
        }
        //Roundoff at the top of the first decimal place
        public static float RoundOnoDecimalPlaces( float num )
        {
            // Math.Round rounds halves to even. For example, 0.25 → 2.5 → 2 → 0.2, whereas
            // FloatToStringOneDecimalPlaces gives 0.3.
            int int_num = (int)System.Math.Round( num * 10d );
            num = (float)int_num;
            num /= 10f;
            return num;
        }
        //Integer part at the top of the first decimal place
        public string FloatToStringOneDecimalPlaces(float num)
        {
            num = (float)System.Math.Round(num * 10f, System.MidpointRounding.AwayFromZero) / 10f;
            // "0.#########" drops trailing zeros, so 5 gives "5" with no point. For example, 2.25
            // → 22.5 → 23 → "2.3".
            char[] char_arr = ( num.ToString( "0.#########" ) ).ToCharArray();
            string ret = null;
            bool flag = false;
            // Characters are copied up to and including one digit after ".". Without a ".", the
            // whole string is returned.
            for ( int i = 0; i < char_arr.Length; i++ )
            {
                ret += char_arr[ i ].ToString();
                if ( flag )
                {
                    break;
                }
                else if ( char_arr[ i ].ToString() == "." )
                {
                    flag = true;
                }
            }
            return ret;
        }

        private static float AddFloatOneDecimalPlaces(float a, float b)
        {
            // The sum is taken in double and converted back. No rounding to one decimal is
            // applied.
            return System.Convert.ToSingle(System.Convert.ToDouble(a) + System.Convert.ToDouble(b));
        }

        private static float subtractFloatOneDecimalPlaces(float a, float b)
        {
            // Each operand is rounded to tenths first. For example, 5.3 - 2.1 becomes (53 - 21) /
            // 10 = 3.2.
            return (float)( System.Math.Round( a * 10f ) - System.Math.Round( b * 10f ) ) / 10.0f;
        }

        private string PressChangeInToOut(float data)
        {
            return FloatToStringOneDecimalPlaces(data);
        }

        public static void ShowOnlyOneForm( System.Type formType )
        {
            // OpenForms is looked up by Name, so the form's Name must equal its type name.
            // Activator needs a parameterless constructor.
            Form f = System.Windows.Forms.Application.OpenForms[ formType.Name ];
            if ( f == null )
            {
                f = (Form)Activator.CreateInstance( formType );
                f.Show();
            }
            else
                f.Show();
        }
        //clear Control.Forcas
        private void MyClearForcus()
        {
            this.ActiveControl = null;
        }
        public void RestoreMinimizedWindow()
        {
            // Restores the state and picture size saved earlier.
            if ( WindowState == FormWindowState.Minimized )
            {
                this.WindowState = preWindowState;
                this.pictureBox8UIGraph.Size = PictureBox8Size;
            }
        }
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            // This runs whether or not disposing is true.
            PowerCloseHelp();
            base.Dispose( disposing );
        }
    }
}
