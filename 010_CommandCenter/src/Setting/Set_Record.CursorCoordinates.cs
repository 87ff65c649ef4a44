/*
 * Builds SQL insert statements for recorded point histories and turns the chart point nearest the
 * cursor into a labelled reading. Each readout method takes the follow-chart's ClosestPointIndex
 * and reads that Point from the matching data source, cast to List<Point>. It scales Y by 14 for
 * voltages, 12000 for fans or 120 for temperatures and writes the formatted text into a label.
 * Live readouts (enum_data_*, current_*) and history readouts (enum_history_*, history_current_*)
 * mirror each other channel by channel. AppendHistoryInsert only appends to a command the caller
 * owns; the caller must add @StartTime, @RecordName and @EndTime and then execute it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Charts.Navigation;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.IO;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using CommandCenter.MB;
using System.Data.SQLite;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Interaction logic for Set_Record.xaml
    /// </summary>
    public partial class Set_Record : Window
    {
        String sPath, sExtension_Path;
        System.Windows.Media.SolidColorBrush label_title_color;

        /// <summary>
        /// Adds one insert statement per call to the caller's command, so several tables can be
        /// written in a single CommandText. The history must not be null, because history.Count is
        /// read.
        /// </summary>
        private void AppendHistoryInsert(SQLiteCommand connCommand, String sTableName, List<Point> history, bool bChecked)
        {
            String sX = "", sY = "";
            // Prefixing each parameter name with the table name keeps the names distinct when
            // several tables share one command. For example, table T gives @T_Count, @T_X, @T_Y
            // and @T_Checked.
            String sParam = "@" + sTableName;
            // sX and sY go to ConvertPointToString by ref, and whatever they hold afterwards
            // becomes the _X and _Y parameter values.
            ConvertPointToString(history, ref sX, ref sY);
            // The table name is concatenated into the SQL text, while the values go through
            // parameters. The first column gets null and the seventh gets the literal '0'.
            // @StartTime appears twice, and neither it, @RecordName nor @EndTime is added in this
            // method.
            connCommand.CommandText += "insert into " + sTableName + " values(null, @StartTime, @RecordName, " + sParam + "_Count, " + sParam + "_X, " + sParam + "_Y, '0', " + sParam + "_Checked, @StartTime, @EndTime);";
            // The count is stored as text; an empty history gives "0".
            connCommand.Parameters.AddWithValue(sParam + "_Count", history.Count.ToString());
            connCommand.Parameters.AddWithValue(sParam + "_X", sX);
            connCommand.Parameters.AddWithValue(sParam + "_Y", sY);
            connCommand.Parameters.AddWithValue(sParam + "_Checked", ((int)Convert.ToDouble(bChecked)).ToString());
        }

        /// <summary>
        /// Eleven values numbered 0 to 10 in declaration order, since none is given an explicit
        /// value.
        /// </summary>
        private enum Item
        {
            Close,
            Tag,
            Tick,
            Play,
            Control,
            Stop,
            Record_set,
            Delete,
            Close_Record,
            Page_Left,
            Page_Right
        }
        /// <summary>
        /// Four values numbered 0 to 3 in declaration order.
        /// </summary>
        private enum Status
        {
            Default,
            Over,
            Down,
            Disable
        }

        /// <summary>
        /// Cursor readout for the live 3V line. It reads the point at
        /// ClosestPointIndex. The Y
        /// value is rounded to three decimals, then inverted twice, so vvalue = 14 * Y. For
        /// example, Y 0.236 gives 3.304V.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture()
        {
            // An index of -1 means no point is near the cursor, and the method returns before
            // touching the label, so the label keeps its last reading. Any other index is used
            // directly on the list, so the list must be at least that long.
            if (dataFollowChart_3v.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_3v.Data)[dataFollowChart_3v.ClosestPointIndex];
                // Y is rounded to text in the current culture and read back by float.Parse in the
                // same culture. A Y that rounds to 0.000 gives 1/0 = infinity, and 14 / infinity =
                // 0, so the label shows 0.000V instead of throwing.
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 14 / value;
                current_3v.Content = vvalue.ToString("#0.000") + "V";
                return null;
            }
        }
        /// <summary>
        /// Same steps as the 3V readout, applied to the 5V chart, but printed with four decimals. Y
        /// 0.357 gives 14 * 0.357 = 4.998, shown as 4.9980V.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture1()
        {
            if (dataFollowChart_5v.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_5v.Data)[dataFollowChart_5v.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 14 / value;
                current_5v.Content = vvalue.ToString("#0.0000") + "V";
                return null;
            }
        }
        /// <summary>
        /// Same 14 scale as 3V and 5V. Y 0.857 gives 11.998, shown as 11.9980V, and any Y above 1
        /// reads above 14V.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture2()
        {
            if (dataFollowChart_12v.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_12v.Data)[dataFollowChart_12v.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 14 / value;
                current_12v.Content = vvalue.ToString("#0.0000") + "V";
                return null;
            }
        }
        /// <summary>
        /// Core voltage uses the same 14 scale. Y 0.086 gives 1.204, shown as 1.2040V.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture3()
        {
            if (dataFollowChart_vcore.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_vcore.Data)[dataFollowChart_vcore.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 14 / value;
                current_vcore.Content = vvalue.ToString("#0.0000") + "V";
                return null;
            }
        }
        /// <summary>
        /// Fan readouts use a 12000 scale and whole numbers. Y 0.125 gives 12000 * 0.125 = 1500,
        /// shown as 1500rpm. Because Y is first rounded to three decimals, readings move in steps
        /// of 12 rpm.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture4()
        {
            if (dataFollowChart_cpufan.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_cpufan.Data)[dataFollowChart_cpufan.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                current_cpufan.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// Second CPU fan channel with the same 12000 scale; Y 0.2 gives 2400rpm.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture5()
        {
            if (dataFollowChart_cpufan2.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_cpufan2.Data)[dataFollowChart_cpufan2.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                current_cpufan2.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// Y 0.1 gives 1200rpm. Like every readout here, the label changes only while a point is
        /// near the cursor.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture6()
        {
            if (dataFollowChart_sys1.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_sys1.Data)[dataFollowChart_sys1.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                current_sys1.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// The index comes from dataFollowChart_sys2 and is used on enum_data_sys2, so the two must
        /// hold the same series or the lookup can go out of range.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture7()
        {
            if (dataFollowChart_sys2.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_sys2.Data)[dataFollowChart_sys2.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                current_sys2.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// Y 0.0004 rounds to 0.000 and reads 0rpm through the infinity path described for the 3V
        /// readout.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture8()
        {
            if (dataFollowChart_sys3.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_sys3.Data)[dataFollowChart_sys3.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                current_sys3.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// Y 0.25 gives 3000rpm; the division by the inverted value is the same as multiplying Y by
        /// 12000.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture9()
        {
            if (dataFollowChart_sys4.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_sys4.Data)[dataFollowChart_sys4.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                current_sys4.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// Nothing caps the result at the scale. Y 1.5 gives 18000rpm.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture10()
        {
            if (dataFollowChart_sys5.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_sys5.Data)[dataFollowChart_sys5.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                current_sys5.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }

        /// <summary>
        /// This history 3V readout is 14 * Y. For example, Y 0.236 gives 3.304V.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture()
        {
            // A -1 index returns null and leaves history_current_3v unchanged.
            if (dataFollowChart_history_3v.ClosestPointIndex == -1) return null;
            {
                // The index comes from the history follow-chart and must fit enum_history_3v, not
                // the live 3V list.
                Point p = ((List<Point>)enum_history_3v.Data)[dataFollowChart_history_3v.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 14 / value;
                history_current_3v.Content = vvalue.ToString("#0.000") + "V";
                return null;
            }
        }
        /// <summary>
        /// History copy of the 5V readout, with the same 14 scale and four decimals. It reads
        /// enum_history_5v and writes history_current_5v.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture1()
        {
            if (dataFollowChart_history_5v.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_5v.Data)[dataFollowChart_history_5v.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 14 / value;
                history_current_5v.Content = vvalue.ToString("#0.0000") + "V";
                return null;
            }
        }
        /// <summary>
        /// History copy of the 12V readout; Y 0.857 shows 11.9980V here as well.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture2()
        {
            if (dataFollowChart_history_12v.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_12v.Data)[dataFollowChart_history_12v.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 14 / value;
                history_current_12v.Content = vvalue.ToString("#0.0000") + "V";
                return null;
            }
        }
        /// <summary>
        /// History copy of the core voltage readout; Y 0.086 shows 1.2040V.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture3()
        {
            if (dataFollowChart_history_vcore.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_vcore.Data)[dataFollowChart_history_vcore.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 14 / value;
                history_current_vcore.Content = vvalue.ToString("#0.0000") + "V";
                return null;
            }
        }
        /// <summary>
        /// History copy of the CPU fan readout with the 12000 scale; Y 0.125 shows 1500rpm.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture4()
        {
            if (dataFollowChart_history_cpufan.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_cpufan.Data)[dataFollowChart_history_cpufan.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                history_current_cpufan.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// History copy of the second CPU fan readout; Y 0.2 shows 2400rpm.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture5()
        {
            if (dataFollowChart_history_cpufan2.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_cpufan2.Data)[dataFollowChart_history_cpufan2.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                history_current_cpufan2.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// History copy of the sys1 fan readout; a Y that rounds to 0.000 shows 0rpm.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture6()
        {
            if (dataFollowChart_history_sys1.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_sys1.Data)[dataFollowChart_history_sys1.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                history_current_sys1.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// History copy of the sys2 fan readout, paired with enum_history_sys2.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture7()
        {
            if (dataFollowChart_history_sys2.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_sys2.Data)[dataFollowChart_history_sys2.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                history_current_sys2.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// History copy of the sys3 fan readout, paired with enum_history_sys3.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture8()
        {
            if (dataFollowChart_history_sys3.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_sys3.Data)[dataFollowChart_history_sys3.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                history_current_sys3.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// History copy of the sys4 fan readout, paired with enum_history_sys4.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture9()
        {
            if (dataFollowChart_history_sys4.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_sys4.Data)[dataFollowChart_history_sys4.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                history_current_sys4.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// History copy of the sys5 fan readout, paired with enum_history_sys5.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture10()
        {
            if (dataFollowChart_history_sys5.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_sys5.Data)[dataFollowChart_history_sys5.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 12000 / value;
                history_current_sys5.Content = vvalue.ToString("#0") + "rpm";
                return null;
            }
        }
        /// <summary>
        /// Temperatures use a 120 scale and whole degrees. Y 0.25 gives 120 * 0.25 = 30, shown as
        /// 30°C. Rounding Y to three decimals gives steps of 0.12°C before the final rounding to a
        /// whole number.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture11()
        {
            // The degree sign is a char joined between the number and "C".
            Char degree = '°';
            if (dataFollowChart_cputemp.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_cputemp.Data)[dataFollowChart_cputemp.ClosestPointIndex];
                Double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                Double vvalue = 120 / value;
                current_cputem.Content = vvalue.ToString("#0") + degree + "C";
                return null;
            }
        }
        /// <summary>
        /// Same 120 scale as the CPU temperature; Y 0.375 gives 45°C.
        /// </summary>
        private object cursorcoordinate_GotMouseCapture12()
        {
            Char degree = '°';
            if (dataFollowChart_systemp.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_data_systemp.Data)[dataFollowChart_systemp.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 120 / value;
                current_systemp.Content = vvalue.ToString("#0") + degree + "C";
                return null;
            }
        }
        /// <summary>
        /// History copy of the CPU temperature readout. It reads enum_history_cputemp and writes
        /// history_current_cputem; Y 0.25 shows 30°C.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture11()
        {
            Char degree = '°';
            if (dataFollowChart_history_cputemp.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_cputemp.Data)[dataFollowChart_history_cputemp.ClosestPointIndex];
                Double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                Double vvalue = 120 / value;
                history_current_cputem.Content = vvalue.ToString("#0") + degree + "C";
                return null;
            }
        }
        /// <summary>
        /// History copy of the system temperature readout; Y 0.375 shows 45°C, and a Y that rounds
        /// to 0.000 shows 0°C.
        /// </summary>
        private object history_cursorcoordinate_GotMouseCapture12()
        {
            Char degree = '°';
            if (dataFollowChart_history_systemp.ClosestPointIndex == -1) return null;
            {
                Point p = ((List<Point>)enum_history_systemp.Data)[dataFollowChart_history_systemp.ClosestPointIndex];
                double value = 1d / float.Parse(p.Y.ToString("#0.000"));
                double vvalue = 120 / value;
                history_current_systemp.Content = vvalue.ToString("#0") + degree + "C";
                return null;
            }
        }
    }
}
