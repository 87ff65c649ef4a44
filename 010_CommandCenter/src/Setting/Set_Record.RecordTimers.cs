/*
 * Samples motherboard voltage, fan and temperature sensors on timer ticks, stores each reading as
 * a chart point and moves the chart viewport to follow the newest data. It also turns point lists
 * into semicolon-separated strings for storage and parses them back. Each timer handler owns one
 * slot of the shared arrays iCurrentX, m_cnt and m_lastPnts: 0 for voltage, 1 for fans, 2 for
 * temperature and 3 for the recorder. On each tick a handler reads its sensors, appends points
 * whose X is the slot's tick count divided by 100, and re-applies the identity mapping on every
 * data source. It then advances its counters and, if its page is the one in directRecordPage,
 * calls SetPointslocate to scroll the view. ConvertPointToString and ConvertDBStringToPoint use
 * the same "value;" format, and GetFirstString removes one token at a time from the front.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Collections.Generic;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using System.Data.SQLite;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Record.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Record : Window
    {
        /// <summary>
        /// Timer handler for the voltage page. It reads four sensor voltages through sMB and
        /// appends one point to each of data_3v, data_5v, data_12v and data_vcore; all four points
        /// take their X from slot 0.
        /// </summary>
        private void Timer_ShowRecord_Voltage(object sender, EventArgs e)
        {
            float fVolt3v = 0f;
            float fVolt5v = 0f;
            float fVolt12v = 0f; 
            float fVcore = 0f;
            Point p1 = new Point();
            Point p2 = new Point();
            Point p3 = new Point();
            Point p4 = new Point();

            // A list is trimmed only when it holds more than 3700 points and its oldest point has
            // a negative X. In that case exactly one point is removed, so points with X of zero or
            // more are never dropped here. The same check comes before every list in the three
            // live handlers.
            if (data_3v.Count > 3700)
            {
                if (data_3v[0].X < 0) 
                    data_3v.RemoveAt(0);
            }
            // Formatting with "#0.000" and parsing the text back rounds the reading to three
            // decimals: 3.3456 becomes "3.346" and then 3.346. Both steps use the current culture,
            // so the text parses back the way it was written.
            fVolt3v = float.Parse(sMB.get33SensorVolt(true).ToString("#0.000"));
            // X advances by 0.01 per tick; on tick 250 (iCurrentX[0] = 250) each of the four
            // points gets X = 2.5.
            p1.X = iCurrentX[0] / 100.0;
            // 1.0 / (14.0 / v) equals v / 14, which maps 0 to 14 V onto the chart's 0 to 1 height:
            // 3.3 gives about 0.236 and 12 gives about 0.857. A zero reading makes 14.0 / 0
            // positive infinity in double arithmetic, so the point plots at 0 instead of throwing.
            p1.Y = 1.0 / (14.0 / (fVolt3v - 0));
            data_3v.Add(p1);

            if (data_5v.Count > 3700)
            {
                if (data_5v[0].X < 0)
                    data_5v.RemoveAt(0);
            }
            fVolt5v = float.Parse(sMB.get5SensorVolt(true).ToString("#0.000"));
            p2.X = iCurrentX[0] / 100.0;
            p2.Y = 1.0 / (14.0 / (fVolt5v - 0));
            data_5v.Add(p2);

            if (data_12v.Count > 3700)
            {
                if (data_12v[0].X < 0)
                    data_12v.RemoveAt(0);
            }
            fVolt12v = float.Parse(sMB.get12SensorVolt(true).ToString("#0.000"));
            p3.X = iCurrentX[0] / 100.0;
            p3.Y = 1.0 / (14.0 / (fVolt12v - 0));
            data_12v.Add(p3);

            if (data_vcore.Count > 3700)
            {
                if (data_vcore[0].X < 0)
                    data_vcore.RemoveAt(0);
            }
            fVcore = float.Parse(sMB.getCPUSensorVolt(true).ToString("#0.000"));
            p4.X = iCurrentX[0] / 100.0;
            p4.Y = 1.0 / (14.0 / (fVcore - 0));
            data_vcore.Add(p4);

            // Each source gets the identity mapping again after its list changes, so a Point's X
            // and Y are plotted unchanged. Every handler in this class repeats this step after
            // appending.
            enum_data_3v.SetXYMapping(p => p);
            enum_data_5v.SetXYMapping(p => p);
            enum_data_12v.SetXYMapping(p => p);
            enum_data_vcore.SetXYMapping(p => p);

            // m_cnt counts ticks up to the cap m_lastPnts and then stops, while iCurrentX keeps
            // growing. SetPointslocate uses the difference between them to find the view's left
            // edge. Both counters advance before the viewport call, so the view includes the point
            // just added.
            if (m_cnt[0] < m_lastPnts[0]) m_cnt[0]++;
            iCurrentX[0]++;

            // The viewport moves only while the voltage page is selected. Points are still
            // collected while another page is shown.
            if (directRecordPage == RecordItem.Page_Voltage)
                SetPointslocate(iCurrentX[0], m_cnt[0], smart_chart);
        }

        /// <summary>
        /// Fan handler for slot 1. The CPU fan is sampled on every tick. The pump and SYSFan1 to
        /// SYSFan8 series are extended only when sMB.SystemInfor returns a non-empty string for
        /// their codes, 60 through 68 in that order.
        /// </summary>
        private void Timer_ShowRecord_FanSpeed(object sender, EventArgs e)
        {
            bool bRet = false;
            double dVoltage = 0.0f;
            string strFanName = "";

            if (data_cpufan.Count > 3700)
            {
                if (data_cpufan[0].X < 0)
                    data_cpufan.RemoveAt(0);
            }
            // The reading goes through 1 / (12000 / x), the same inverted-ratio form used for
            // voltages but with 12000 in place of 14, to bring it into the viewport's 0 to 1
            // height. This series has no SystemInfor check before its append.
            dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.CPUFan);
            data_cpufan.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            
            if (data_cpufan2.Count > 3700)
            {
                if (data_cpufan2[0].X < 0)
                    data_cpufan2.RemoveAt(0);
            }
            // SystemInfor is called again for each series on every tick. An empty result skips the
            // append for that tick, which leaves a gap in that series' X values compared with
            // series that did append.
            strFanName = sMB.SystemInfor(60);
            bRet = (strFanName != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.PUMPFan);
                data_cpufan2.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            }

            if (data_sys1.Count > 3700)
            {
                if (data_sys1[0].X < 0)
                    data_sys1.RemoveAt(0);
            }
            strFanName = sMB.SystemInfor(61);
            bRet = (strFanName != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan1);
                data_sys1.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            }

            if (data_sys2.Count > 3700)
            {
                if (data_sys2[0].X < 0)
                    data_sys2.RemoveAt(0);
            }
            strFanName = sMB.SystemInfor(62);
            bRet = (strFanName != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan2);
                data_sys2.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            }

            if (data_sys3.Count > 3700)
            {
                if (data_sys3[0].X < 0)
                    data_sys3.RemoveAt(0);
            }
            strFanName = sMB.SystemInfor(63);
            bRet = (strFanName != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan3);
                data_sys3.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            }

            if (data_sys4.Count > 3700)
            {
                if (data_sys4[0].X < 0)
                    data_sys4.RemoveAt(0);
            }
            strFanName = sMB.SystemInfor(64);
            bRet = (strFanName != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan4);
                data_sys4.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            }

            if (data_sys5.Count > 3700)
            {
                if (data_sys5[0].X < 0)
                    data_sys5.RemoveAt(0);
            }
            strFanName = sMB.SystemInfor(65);
            bRet = (strFanName != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan5);
                data_sys5.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            }

            if (data_sys6.Count > 3700)
            {
                if (data_sys6[0].X < 0)
                    data_sys6.RemoveAt(0);
            }
            strFanName = sMB.SystemInfor(66);
            bRet = (strFanName != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan6);
                data_sys6.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            }

            if (data_sys7.Count > 3700)
            {
                if (data_sys7[0].X < 0)
                    data_sys7.RemoveAt(0);
            }
            strFanName = sMB.SystemInfor(67);
            bRet = (strFanName != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan7);
                data_sys7.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            }

            if (data_sys8.Count > 3700)
            {
                if (data_sys8[0].X < 0)
                    data_sys8.RemoveAt(0);
            }
            strFanName = sMB.SystemInfor(68);
            bRet = (strFanName != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan8);
                data_sys8.Add(new Point(iCurrentX[1] / 100.0, dVoltage));
            }

            // data_wflow is trimmed and remapped like the other lists, but this handler appends no
            // point to it.
            if (data_wflow.Count > 3700)
            {
                if (data_wflow[0].X < 0)
                    data_wflow.RemoveAt(0);
            }
            
            enum_data_cpufan.SetXYMapping(p => p);
            enum_data_cpufan2.SetXYMapping(p => p);
            enum_data_sys1.SetXYMapping(p => p);
            enum_data_sys2.SetXYMapping(p => p);
            enum_data_sys3.SetXYMapping(p => p);
            enum_data_sys4.SetXYMapping(p => p);
            enum_data_sys5.SetXYMapping(p => p);
            enum_data_sys6.SetXYMapping(p => p);
            enum_data_sys7.SetXYMapping(p => p);
            enum_data_sys8.SetXYMapping(p => p);
            enum_data_wflow.SetXYMapping(p => p);

            // Same counter step as in the voltage handler, on slot 1.
            if (m_cnt[1] < m_lastPnts[1]) m_cnt[1]++;
            iCurrentX[1]++;

            if (directRecordPage == RecordItem.Page_FanSpeed)
                SetPointslocate(iCurrentX[1], m_cnt[1], smart_chart);
        }

        /// <summary>
        /// Temperature handler for slot 2, with thirteen series: CPU, CPU2, system, NB and SYSTemp2
        /// to SYSTemp10. Each is appended only when SystemInfor returns non-empty for its code. The
        /// codes run from 81 to 92, and the second CPU series uses 93.
        /// </summary>
        private void Timer_ShowRecord_Temperature(object sender, EventArgs e)
        {
            bool bRet = false;
            double dDegree = 0.0f;

            if (data_cputemp.Count > 3700)
            {
                if (data_cputemp[0].X < 0)
                    data_cputemp.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(81) != "");
            if (bRet)
            {
                // Temperatures use the same inverted-ratio form, with 120 as the divisor, to reach
                // the viewport's 0 to 1 height.
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.CPUTemp);
                data_cputemp.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_cputemp2.Count > 3700)
            {
                if (data_cputemp2[0].X < 0)
                    data_cputemp2.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(93) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.CPUTemp2);
                data_cputemp2.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }
           
            if (data_systemp.Count > 3700)
            {
                if (data_systemp[0].X < 0)
                    data_systemp.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(82) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp);
                data_systemp.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_nbtemp.Count > 3700)
            {
                if (data_nbtemp[0].X < 0)
                    data_nbtemp.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(83) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.NBTemp);
                data_nbtemp.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_systemp2.Count > 3700)
            {
                if (data_systemp2[0].X < 0)
                    data_systemp2.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(84) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp2);
                data_systemp2.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_systemp3.Count > 3700)
            {
                if (data_systemp3[0].X < 0)
                    data_systemp3.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(85) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp3);
                data_systemp3.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_systemp4.Count > 3700)
            {
                if (data_systemp4[0].X < 0)
                    data_systemp4.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(86) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp4);
                data_systemp4.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_systemp5.Count > 3700)
            {
                if (data_systemp5[0].X < 0)
                    data_systemp5.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(87) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp5);
                data_systemp5.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_systemp6.Count > 3700)
            {
                if (data_systemp6[0].X < 0)
                    data_systemp6.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(88) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp6);
                data_systemp6.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_systemp7.Count > 3700)
            {
                if (data_systemp7[0].X < 0)
                    data_systemp7.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(89) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp7);
                data_systemp7.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_systemp8.Count > 3700)
            {
                if (data_systemp8[0].X < 0)
                    data_systemp8.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(90) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp8);
                data_systemp8.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_systemp9.Count > 3700)
            {
                if (data_systemp9[0].X < 0)
                    data_systemp9.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(91) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp9);
                data_systemp9.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            if (data_systemp10.Count > 3700)
            {
                if (data_systemp10[0].X < 0)
                    data_systemp10.RemoveAt(0);
            }
            bRet = (sMB.SystemInfor(92) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp10);
                data_systemp10.Add(new Point(iCurrentX[2] / 100.0, dDegree));
            }

            enum_data_cputemp.SetXYMapping(p => p);
            enum_data_cputemp2.SetXYMapping(p => p);
            enum_data_systemp.SetXYMapping(p => p);
            enum_data_nbtemp.SetXYMapping(p => p);
            enum_data_systemp2.SetXYMapping(p => p);
            enum_data_systemp3.SetXYMapping(p => p);
            enum_data_systemp4.SetXYMapping(p => p);
            enum_data_systemp5.SetXYMapping(p => p);
            enum_data_systemp6.SetXYMapping(p => p);
            enum_data_systemp7.SetXYMapping(p => p);
            enum_data_systemp8.SetXYMapping(p => p);
            enum_data_systemp9.SetXYMapping(p => p);
            enum_data_systemp10.SetXYMapping(p => p);

            // Same counter step as in the other live handlers, on slot 2.
            if (m_cnt[2] < m_lastPnts[2]) m_cnt[2]++;
            iCurrentX[2]++;

            if (directRecordPage == RecordItem.Page_Temperature)
                SetPointslocate(iCurrentX[2], m_cnt[2], smart_chart);
        }

        /// <summary>
        /// Recorder handler for slot 3. It samples the same voltages, fans and temperatures as the
        /// three live handlers, with the same scaling and SystemInfor checks, into the history_*
        /// lists. None of these lists is trimmed, so each grows by up to one point per tick for as
        /// long as this timer runs.
        /// </summary>
        private void Timer_ShowRecord_History(object sender, EventArgs e)
        {
            float fVolt3v = 0f;
            float fVolt5v = 0f;
            float fVolt12v = 0f; 
            float fVcore = 0f;
            Point p1 = new Point();
            Point p2 = new Point();
            Point p3 = new Point();
            Point p4 = new Point();

            // These voltage points skip the 3700-point trim. Otherwise they use the same
            // three-decimal rounding and v / 14 scaling as the live voltage handler.
            fVolt3v = float.Parse(sMB.get33SensorVolt(true).ToString("#0.000"));
            p1.X = iCurrentX[3] / 100.0;
            p1.Y = 1.0 / (14.0 / (fVolt3v));
            history_3v.Add(p1);
            fVolt5v = float.Parse(sMB.get5SensorVolt(true).ToString("#0.000"));
            p2.X = iCurrentX[3] / 100.0;
            p2.Y = 1.0 / (14.0 / fVolt5v);
            history_5v.Add(p2);
            fVolt12v = float.Parse(sMB.get12SensorVolt(true).ToString("#0.000"));
            p3.X = iCurrentX[3] / 100.0;
            p3.Y = 1.0 / (14.0 / fVolt12v);
            history_12v.Add(p3);
            fVcore = float.Parse(sMB.getCPUSensorVolt(true).ToString("#0.000"));
            p4.X = iCurrentX[3] / 100.0;
            p4.Y = 1.0 / (14.0 / fVcore);
            history_vcore.Add(p4);

            enum_history_3v.SetXYMapping(p => p);
            enum_history_5v.SetXYMapping(p => p);
            enum_history_12v.SetXYMapping(p => p);
            enum_history_vcore.SetXYMapping(p => p);


            double dVoltage = 0.0f;

            // As in the fan handler, the CPU fan series is appended without a SystemInfor check.
            // enum_history_wflow is remapped below, but this handler adds no point to
            // history_wflow.
            dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.CPUFan);
            history_cpufan.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            bool bRet = false;
            bRet = (sMB.SystemInfor(60) != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.PUMPFan);
                history_cpufan2.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            }
            bRet = (sMB.SystemInfor(61) != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan1);
                history_sys1.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            }
            bRet = (sMB.SystemInfor(62) != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan2);
                history_sys2.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            }
            bRet = (sMB.SystemInfor(63) != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan3);
                history_sys3.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            }
            bRet = (sMB.SystemInfor(64) != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan4);
                history_sys4.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            }
            bRet = (sMB.SystemInfor(65) != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan5);
                history_sys5.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            }
            bRet = (sMB.SystemInfor(66) != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan6);
                history_sys6.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            }
            bRet = (sMB.SystemInfor(67) != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan7);
                history_sys7.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            }
            bRet = (sMB.SystemInfor(68) != "");
            if (bRet)
            {
                dVoltage = 1 / (12000 / MOTHERBOARD_Monitor.SYSFan8);
                history_sys8.Add(new Point(iCurrentX[3] / 100.0, dVoltage));
            }

            enum_history_cpufan.SetXYMapping(p => p);
            enum_history_cpufan2.SetXYMapping(p => p);
            enum_history_sys1.SetXYMapping(p => p);
            enum_history_sys2.SetXYMapping(p => p);
            enum_history_sys3.SetXYMapping(p => p);
            enum_history_sys4.SetXYMapping(p => p);
            enum_history_sys5.SetXYMapping(p => p);
            enum_history_sys6.SetXYMapping(p => p);
            enum_history_sys7.SetXYMapping(p => p);
            enum_history_sys8.SetXYMapping(p => p);
            enum_history_wflow.SetXYMapping(p => p);

            // The temperature codes and the 120 divisor match those in the temperature handler.
            double dDegree = 0.0f;
            bRet = (sMB.SystemInfor(81) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.CPUTemp);
                history_cputemp.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(93) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.CPUTemp2);
                history_cputemp2.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(82) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp);
                history_systemp.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(83) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.NBTemp);
                history_nbtemp.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(84) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp2);
                history_systemp2.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(85) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp3);
                history_systemp3.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(86) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp4);
                history_systemp4.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(87) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp5);
                history_systemp5.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(88) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp6);
                history_systemp6.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(89) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp7);
                history_systemp7.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(90) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp8);
                history_systemp8.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(91) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp9);
                history_systemp9.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }
            bRet = (sMB.SystemInfor(92) != "");
            if (bRet)
            {
                dDegree = 1 / (120 / MOTHERBOARD_Monitor.SYSTemp10);
                history_systemp10.Add(new Point(iCurrentX[3] / 100.0, dDegree));
            }

            enum_history_cputemp.SetXYMapping(p => p);
            enum_history_cputemp2.SetXYMapping(p => p);
            enum_history_systemp.SetXYMapping(p => p);
            enum_history_nbtemp.SetXYMapping(p => p);
            enum_history_systemp2.SetXYMapping(p => p);
            enum_history_systemp3.SetXYMapping(p => p);
            enum_history_systemp4.SetXYMapping(p => p);
            enum_history_systemp5.SetXYMapping(p => p);
            enum_history_systemp6.SetXYMapping(p => p);
            enum_history_systemp7.SetXYMapping(p => p);
            enum_history_systemp8.SetXYMapping(p => p);
            enum_history_systemp9.SetXYMapping(p => p);
            enum_history_systemp10.SetXYMapping(p => p);

            // The third argument to SetUIBtnStatus is 2 on even ticks and 0 on odd ones, so the
            // record button's status changes on every tick while recording.
            if (iCurrentX[3] % 2 == 0)
                SetUIBtnStatus(Btn_Record, 6, 2);
            else
                SetUIBtnStatus(Btn_Record, 6, 0);

            // The counters advance after the button update, so the parity test above sees the tick
            // count from before this increment.
            if (m_cnt[3] < m_lastPnts[3]) m_cnt[3]++;
            iCurrentX[3]++;

            // The recorder page scrolls chart_record, not smart_chart.
            if (directRecordPage == RecordItem.Page_Recorder)
                SetPointslocate(iCurrentX[3], m_cnt[3], chart_record);
        }

        //保護定位
        private void SetPointslocate(int iTime, int iCurrentTime, ChartPlotter chart)
        {
            // Rect takes left, top, width and height, so the view starts at Tmin, spans Tmax units
            // and always covers heights 0 to 1. Tmin is (iTime − iCurrentTime) / 100. Example with
            // a cap of 500 points after 800 ticks: iTime is 800 and iCurrentTime is 500, so the
            // view runs from 3.0 to 8.0 and ends at the newest X. If both counters start together,
            // they stay equal until the cap is reached, so the view starts at 0.
            double Tmin = (iTime - iCurrentTime) / 100.0;
            // If directRecordPage matches none of the four pages, Tmax stays 0 and the viewport is
            // given zero width.
            double Tmax = 0.0f;
            if (directRecordPage == RecordItem.Page_Voltage)
            {
                // Each page uses its own slot's cap as the view width, the same slot its handler
                // passes in as counters.
                Tmax = m_lastPnts[0] / 100.0;
            }
            else if (directRecordPage == RecordItem.Page_FanSpeed)
            {
                Tmax = m_lastPnts[1] / 100.0;
            }
            else if (directRecordPage == RecordItem.Page_Temperature)
            {
                Tmax = m_lastPnts[2] / 100.0;
            }
            else if (directRecordPage == RecordItem.Page_Recorder)
            {
                // While bPressStatus[67] is set, the recorder view keeps the sliding window that
                // ends at the newest point.
                if (bPressStatus[67])//按住CTRL的時候，畫面鎖READ
                {
                    Tmax = m_lastPnts[3] / 100.0;
                }
                else
                {
                    // Otherwise the left edge moves to the current X, so the window shows the span
                    // from the newest point onward, m_lastPnts[3] / 100 wide.
                    Tmin = iTime / 100.0;
                    Tmax = m_lastPnts[3] / 100.0;
                }
            }
            // The view is set again on every tick, so any change the user makes is replaced at the
            // next tick of the shown page.
            chart.Viewport.Visible = new Rect(Tmin, 0, Tmax, 1);
        }

        /// <summary>
        /// Writes each point's X and Y with two decimals ("F2", current culture), each followed by
        /// a semicolon. Both strings are reset first, so an empty list gives two empty strings. For
        /// (0.01, 0.2357) and (0.02, 0.25) the results are "0.01;0.02;" and "0.24;0.25;".
        /// </summary>
        private void ConvertPointToString(List<Point> point, ref string sX, ref string sY)
        {
            sX = "";
            sY = "";
            for (int i = 0; i < point.Count; i++)
            {
                sX += (point[i].X).ToString("F2") + ";";
                sY += (point[i].Y).ToString("F2") + ";";
            }
        }

        /// <summary>
        /// Rebuilds a point list from two stored values in the format that ConvertPointToString
        /// writes, reading exactly iCount tokens from each. The list is cleared in place, so its
        /// earlier points are gone even if parsing later throws.
        /// </summary>
        private void ConvertDBStringToPoint(ref List<Point> array, ref EnumerableDataSource<Point> enum_data, int iCount, object strX, object strY)
        {
            // Convert.ToString turns a null or DBNull value into an empty string. GetFirstString
            // then returns "0" for every token, which gives iCount points at (0, 0).
            string sX = Convert.ToString(strX);
            string sY = Convert.ToString(strY);
            array.Clear();
            double item1X = 0, item1Y = 0;
            for (int i = 0; i < iCount; i++)
            {
                string sNX = GetFirstString(ref sX);
                if (Double.TryParse(sNX, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out item1X) == false)
                    item1X = Convert.ToDouble(sNX);

                string sNY = GetFirstString(ref sY);
                if (Double.TryParse(sNY, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out item1Y) == false)
                    item1Y = Convert.ToDouble(sNY);

                array.Add(new Point(item1X, item1Y));
                // The identity mapping is re-applied after each point, as in the timer handlers.
                enum_data.SetXYMapping(p => p);
            }
        }

        // 取得最前的字串
        private string GetFirstString(ref string mName)
        {
            // Returns the text before the first semicolon and removes that text and the semicolon
            // from mName: "1.00;2.00;" returns "1.00" and leaves "2.00;".
            string sRet;
            try
            {
                // With no semicolon, IndexOf gives -1 and Substring throws, which lands in the
                // catch. This covers an empty string and a final token with no trailing semicolon,
                // which returns "0" instead of the token. A null mName also throws and is caught.
                int i = mName.IndexOf(";");
                sRet = mName.Substring(0, mName.IndexOf(";"));
                mName = mName.Remove(0, i + 1);
            }
            catch (Exception)
            {
                // mName is set to "0", which has no semicolon, so every later call fails the same
                // way. Once the tokens run out, every further read returns "0".
                sRet = "0";
                mName = "0";
            }
            return sRet;
        }
    }
}
